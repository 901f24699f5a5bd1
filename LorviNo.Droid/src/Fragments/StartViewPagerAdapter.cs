/*
 * Supplies the three start-screen pages to a ViewPager. Each fragment is created once, cached by
 * position, and given a view model unless it already has one. The constructor fixes the page list,
 * takes the binding context from the pager's context and installs itself as the pager's adapter.
 * GetItem and CreateViewModel both read the page's FragmentInfo, which holds the fragment type,
 * the view model type or instance, optional parameters and a tag. A second, simpler adapter serves
 * a fixed fragment array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Util;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.ViewPager.Widget;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Core;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.Platforms.Android.Views.ViewPager;
using MvvmCross.ViewModels;
using LorviNo.Core.ViewModels.Login.StartScreenTabs;
using LorviNo.Droid.Common.Utilities;
using LorviNo.Droid.Fragments.Base;
using LorviNo.Droid.Fragments.StartPage;

namespace LorviNo.Droid.Fragments
{
    public class StartViewPagerAdapter : MvxCachingFragmentPagerAdapter
    {

        /// <summary>
        /// Each bound fragment gets a new binding context that shares this context's layout
        /// inflater holder.
        /// </summary>
        private readonly IMvxAndroidBindingContext _bindingContext;
        private readonly ViewPager _pager;
        public readonly IList<FragmentInfo> Fragments;
        /// <summary>
        /// The list is indexed by page position, and a slot holds null until a fragment is
        /// successfully created for it.
        /// </summary>
        public readonly List<MvxFragment> CreatedFragments = new List<MvxFragment>();
        public StartViewPagerAdapter(ViewPager viewPager, FragmentManager manager) : base(manager)
        {
            this.Fragments = new List<FragmentInfo>
            {
                new FragmentInfo("Fragment1", typeof(FragmentNumber1), typeof(Fragment1ViewModel)),
                new FragmentInfo("Fragment2", typeof(FragmentNumber2), typeof(Fragment2ViewModel)),
                new FragmentInfo("Fragment3", typeof(FragmentNumber3), typeof(Fragment3ViewModel)),
            };
            _pager = viewPager;
            // The pager's Context must be an IMvxBindingContextOwner or the cast throws. If its
            // binding context is not an Android one, the as gives null, which GetItem later
            // dereferences.
            _bindingContext = ((IMvxBindingContextOwner)_pager.Context).BindingContext as IMvxAndroidBindingContext;
            // The adapter is assigned last, after Fragments is filled, so Count is ready when the
            // pager first asks.
            viewPager.Adapter = this;
        }

        public override int Count => this.Fragments.Count;

        public override Fragment GetItem(int position, Fragment.SavedState fragmentSavedState = null)
        {
            var fragmentInfo = this.Fragments.ElementAt(position);
            MvxFragment fragment = null;
            // The list is padded with nulls up to "position", so a new fragment always lands at
            // index "position" whatever order the pager asks in.
            if (position >= CreatedFragments.Count || CreatedFragments[position] == null)
            {
                // The fragment is created from its Java class name. If it is not an MvxFragment,
                // the cast gives null; it is returned unbound and its slot stays null, so the
                // next request instantiates it again.
                fragment = Fragment.Instantiate(_pager.Context, Java.Lang.Class.FromType(fragmentInfo.FragmentType).Name) as MvxFragment;
                while (CreatedFragments.Count <= position) CreatedFragments.Add(null);
                CreatedFragments[position] = fragment;
            }
            else
            {
                fragment = CreatedFragments.ElementAt(position);
            }

            var mvxFragment = fragment;
            if (mvxFragment == null) return fragment;
            // A fragment that already holds a view model is returned untouched, so a cached
            // fragment is bound only once.
            if (mvxFragment.ViewModel != null) return fragment;

            mvxFragment.BindingContext =
                new MvxAndroidBindingContext(_pager.Context, _bindingContext.LayoutInflaterHolder);

            // If the fragment type is cacheable for the current top activity, saved state was
            // passed and no view model instance is preset, the fragment is returned without a view
            // model and no new one is loaded.
            if (mvxFragment.GetType().IsFragmentCacheable(
                    Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity.GetType()) &&
                fragmentSavedState != null && fragmentInfo.ViewModel == null) return fragment;

            // A preset ViewModel instance takes priority, otherwise one is loaded from
            // ViewModelType. The three default pages have none preset, so their view models are
            // always loaded.
            var viewModel = fragmentInfo.ViewModel ?? CreateViewModel(position);
            mvxFragment.ViewModel = viewModel;
            return fragment;
        }


        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            // Every page title is empty.
            return new Java.Lang.String();
        }

        /// <summary>
        /// A fragment reports position 0 only if its view model is one of the three start view
        /// models and its type equals the FragmentType at index 0. Anything else reports
        /// PositionNone, including a non-MvxFragment or a fragment without a view model.
        /// </summary>
        public override int GetItemPosition(Java.Lang.Object objectValue)
        {
            var castedValue = objectValue as MvxFragment;
            var currentFragmentViewModel = castedValue?.ViewModel;
            switch (currentFragmentViewModel)
            {
                case Fragment1ViewModel _:
                    if (this.Fragments[0].FragmentType != castedValue.GetType())
                        return PositionNone;
                    return 0;
                case Fragment2ViewModel _:
                    if (this.Fragments[0].FragmentType != castedValue.GetType())
                        return PositionNone;
                    return 0;
                case Fragment3ViewModel _:
                    if (this.Fragments[0].FragmentType != castedValue.GetType())
                        return PositionNone;
                    return 0;
                default:
                    return PositionNone;
            }
        }

        protected override string GetTag(int position)
        {
            // ElementAt throws when position is out of range, so the ?. only guards a null entry.
            // The default pages' tags are their titles, Fragment1 to Fragment3.
            return this.Fragments.ElementAt(position)?.Tag;
        }

        /// <summary>
        /// Builds a request for the page's ViewModelType. When a parameter object is set, its
        /// simple properties become a bundle, otherwise the bundle stays null. The request is
        /// loaded through the registered IMvxViewModelLoader with no saved state.
        /// </summary>
        private IMvxViewModel CreateViewModel(int position)
        {
            var fragmentInfo = this.Fragments.ElementAt(position);
            IMvxBundle parameterBundle = null;
            if (fragmentInfo.ParameterValuesObject != null)
            {
                parameterBundle = new MvxBundle(fragmentInfo.ParameterValuesObject.ToSimplePropertyDictionary());
            }

            var request = new MvxViewModelRequest(fragmentInfo.ViewModelType, parameterBundle, null);
            return Mvx.IoCProvider.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null, null);
        }
    }


    /// <summary>
    /// Describes one pager page. The four constructors combine an optional tag, where null falls
    /// back to the title, with either a view model type or a view model instance whose runtime type
    /// becomes ViewModelType.
    /// </summary>
    public class FragmentInfo
    {
        public FragmentInfo(string title, Type fragmentType, Type viewModelType,
            object parameterValuesObject = null)
            : this(title, null, fragmentType, viewModelType, parameterValuesObject)
        {
        }

        public FragmentInfo(string title, string tag, Type fragmentType, Type viewModelType,
            object parameterValuesObject = null)
        {
            this.Tag = tag ?? title;
            this.FragmentType = fragmentType;
            this.ViewModelType = viewModelType;
            this.ParameterValuesObject = parameterValuesObject;
        }

        public FragmentInfo(string title, Type fragmentType, IMvxViewModel viewModel,
            object parameterValuesObject = null)
            : this(title, null, fragmentType, viewModel.GetType(), parameterValuesObject)
        {
            this.ViewModel = viewModel;
        }

        public FragmentInfo(string title, string tag, Type fragmentType, IMvxViewModel viewModel,
            object parameterValuesObject = null)
            : this(title, tag, fragmentType, viewModel.GetType(), parameterValuesObject)
        {
            this.ViewModel = viewModel;
        }

        public Type FragmentType { get; }

        public object ParameterValuesObject { get; }

        public string Tag { get; }

        public Type ViewModelType { get; }

        public IMvxViewModel ViewModel { get; }
    }

    /// <summary>
    /// Serves a fixed fragment array, with Count and GetItem reading it directly. Only the
    /// constructor that takes an array sets it, and the IntPtr constructor is the one the runtime
    /// uses to wrap an existing Java object.
    /// </summary>
    public class StartViewFragmentPagerAdapter : FragmentPagerAdapter
    {
        private readonly Fragment[] fragments;

        public StartViewFragmentPagerAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) :
            base(javaReference, transfer)
        {
        }

        public StartViewFragmentPagerAdapter(FragmentManager fm) : base(fm)
        {
        }

        public StartViewFragmentPagerAdapter(FragmentManager fm, Fragment[] fragments) : base(fm)
        {
            this.fragments = fragments;
        }

        public override int Count => this.fragments.Length;

        public override Fragment GetItem(int position)
        {
            // No range check is made here, so an out-of-range position throws from the array.
            return this.fragments[position];
        }
    }
}
