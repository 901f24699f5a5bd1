/*
 * Resolves a type from the MvvmCross Autofac provider's container, passing each argument as an
 * Autofac named parameter named by its position: p0, p1, and so on.
 */
using Autofac;
using MvvmCross.Plugin.Messenger;
using System.Collections.Generic;
using LorviNo.Core.Models.Tasks;
using Autofac.Extras.MvvmCross;
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Utils
{
	public static class AutofacNamedParameters
    {
        /// <summary>
        /// Only constructor parameters literally named p0, p1 and so on receive the values; e.g.
        /// Construct&lt;Foo&gt;(a, b) supplies p0 = a and p1 = b.
        /// </summary>
        public static T Construct<T>(this AutofacMvxIocProvider provider, params object[] parameters) where T : class
        {
            int i = 0;
            var namedParams = new List<NamedParameter>();
            foreach (var item in parameters)
            {
                namedParams.Add(new NamedParameter($"p{i++}", item));
            }

            return provider.Container.Resolve<T>(namedParams);
        }
    }
}
