// Stand-in for MvvmCross's Android pager adapter (MvxCachingFragmentPagerAdapter): a pager adapter
// whose pages are fragments made by GetItem and kept in the fragment manager under GetTag's tag,
// so that a page shown again is the same fragment.
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;
using AndroidX.Fragment.App;
using Fragment = AndroidX.Fragment.App.Fragment;
using FragmentManager = AndroidX.Fragment.App.FragmentManager;

namespace MvvmCross.Platforms.Android.Views.ViewPager
{
    public abstract class MvxCachingFragmentPagerAdapter : AndroidX.ViewPager.Widget.PagerAdapter
    {
        private readonly FragmentManager _fragmentManager;
        private readonly Dictionary<int, Fragment.SavedState> _savedStates = new Dictionary<int, Fragment.SavedState>();

        protected MvxCachingFragmentPagerAdapter(FragmentManager fragmentManager)
        {
            _fragmentManager = fragmentManager;
        }

        protected MvxCachingFragmentPagerAdapter(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        /// <summary>
        /// The fragment of the page; fragmentSavedState is the state it was left with, if any.
        /// </summary>
        public abstract Fragment GetItem(int position, Fragment.SavedState fragmentSavedState = null);

        /// <summary>
        /// The tag the page's fragment is kept under.
        /// </summary>
        protected virtual string GetTag(int position)
        {
            return "MvxCachingFragmentPagerAdapter:" + position;
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var tag = GetTag(position);
            var existing = _fragmentManager.FindFragmentByTag(tag);
            if (existing != null && existing.IsAdded)
            {
                return existing;
            }

            _savedStates.TryGetValue(position, out var savedState);
            var fragment = GetItem(position, savedState);
            if (fragment == null)
            {
                return null;
            }

            if (!fragment.IsAdded)
            {
                _fragmentManager.BeginTransaction().Add(container.Id, fragment, tag).CommitNowAllowingStateLoss();
            }

            return fragment;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            if (@object is Fragment fragment && fragment.IsAdded)
            {
                _savedStates[position] = new Fragment.SavedState();
                _fragmentManager.BeginTransaction().Remove(fragment).CommitNowAllowingStateLoss();
            }
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object)
        {
            return @object is Fragment fragment && fragment.View == view;
        }
    }
}
