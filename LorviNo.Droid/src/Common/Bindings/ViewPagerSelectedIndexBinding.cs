/*
 * Two-way binding named "SelectedIndex" between an int view-model property and a ViewPager's
 * current page. Model values move the pager with a smooth scroll, and each PageSelected event
 * sends the new position back to the model. The handler is attached in SubscribeToEvents and
 * removed on dispose.
 */
using System;
using Android.Views;
using AndroidX.ViewPager.Widget;
using MvvmCross.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;

namespace LorviNo.Droid.Common.Bindings
{
    public class ViewPagerSelectedIndexBinding : MvxAndroidTargetBinding
    {
        public const string Name = "SelectedIndex";
        private readonly ViewPager _view;

        public ViewPagerSelectedIndexBinding(ViewPager view) : base(view)
        {
            _view = view;
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        public override Type TargetType => typeof(int);

        protected override void SetValueImpl(object target, object value)
        {
            // The value is unboxed straight to int, so null or another type throws here. When the
            // page actually changes, the pager raises PageSelected, which sends the same index
            // back.
            _view.SetCurrentItem((int)value, true);
        }
        
        public override void SubscribeToEvents()
        {
            base.SubscribeToEvents();
            _view.PageSelected += ViewOnPageSelected;
        }

        private void ViewOnPageSelected(object sender, ViewPager.PageSelectedEventArgs pageSelectedEventArgs)
        {
            FireValueChanged(pageSelectedEventArgs.Position);
        }

        protected override void Dispose(bool isDisposing)
        {
            base.Dispose(isDisposing);
            // The handler is removed after base dispose and whether or not isDisposing is true.
            _view.PageSelected -= ViewOnPageSelected;
        }

        public static void Register(IMvxTargetBindingFactoryRegistry factory)
        {
            factory.RegisterFactory(new MvxCustomBindingFactory<ViewPager>(Name,
                view => new ViewPagerSelectedIndexBinding(view)));
        }      
    }
}
