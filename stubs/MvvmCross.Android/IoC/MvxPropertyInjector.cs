// Stand-in for MvvmCross's IoC (MvxPropertyInjector): sets the public settable properties of an
// object whose types the IoC provider can resolve and that are still empty.
using System.Linq;
using System.Reflection;

namespace MvvmCross.IoC
{
    public class MvxPropertyInjector
    {
        public virtual void Inject(object target)
        {
            var provider = Mvx.IoCProvider;
            if (target == null || provider == null)
            {
                return;
            }

            var properties = target.GetType()
                                   .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                   .Where(property => property.CanWrite && property.GetSetMethod() != null && property.GetIndexParameters().Length == 0
                                                      && (property.PropertyType.IsInterface || property.PropertyType.IsAbstract));
            foreach (var property in properties)
            {
                if (property.GetValue(target) == null && provider.CanResolve(property.PropertyType) && provider.TryResolve(property.PropertyType, out var value))
                {
                    property.SetValue(target, value);
                }
            }
        }
    }
}
