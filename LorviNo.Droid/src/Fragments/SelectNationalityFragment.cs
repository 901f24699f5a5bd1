/*
 * Presents the nationality picker in the main navigation frame on the back stack. It receives an
 * Action<Nationality> as its navigation parameter, which it can call with the chosen value.
 */
using MvvmCross.Platforms.Android.Presenters.Attributes;
using System;
using LorviNo.Core.ViewModels.Corona;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Droid.Fragments
{
    [MvxFragmentPresentation(
        typeof(MainViewModel),
        Resource.Id.fragment_navigation_frame_layout,
        addToBackStack: true)]
    public class SelectNationalityFragment : BaseMvxFragment<SelectNationalityViewModel, Action<Nationality>>
    {
        protected override int LayoutId => Resource.Layout.fragment_select_nationality;
    }
}
