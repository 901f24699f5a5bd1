// Stand-in for MvvmCross's presentation attributes (IMvxPresentationAttribute,
// MvxBasePresentationAttribute, MvxPresentationAttributeAction and the Android ones:
// MvxActivityPresentationAttribute, MvxFragmentPresentationAttribute,
// MvxDialogFragmentPresentationAttribute): how a view is shown; the presenter fills in the view
// and view model types of the attribute it acts on.
using System;
using System.Threading.Tasks;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;

namespace MvvmCross.Presenters.Attributes
{
    public interface IMvxPresentationAttribute
    {
        Type ViewType { get; set; }

        Type ViewModelType { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public abstract class MvxBasePresentationAttribute : Attribute, IMvxPresentationAttribute
    {
        public Type ViewType { get; set; }

        public Type ViewModelType { get; set; }
    }
}

namespace MvvmCross.Presenters
{
    public class MvxPresentationAttributeAction
    {
        /// <summary>
        /// Shows the view type for the request as the attribute says.
        /// </summary>
        public Func<Type, IMvxPresentationAttribute, MvxViewModelRequest, Task<bool>> ShowAction { get; set; }

        public Func<IMvxViewModel, IMvxPresentationAttribute, Task<bool>> CloseAction { get; set; }
    }
}

namespace MvvmCross.Platforms.Android.Presenters.Attributes
{
    /// <summary>
    /// The view is an activity, started with an Intent.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class MvxActivityPresentationAttribute : MvxBasePresentationAttribute
    {
    }

    /// <summary>
    /// The view is a fragment put into FragmentContentId of the activity whose view model is of
    /// ActivityHostViewModelType (or of the fragment of FragmentHostViewType).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class MvxFragmentPresentationAttribute : MvxBasePresentationAttribute
    {
        public const int DefaultFragmentContentId = global::Android.Resource.Id.Content;

        public MvxFragmentPresentationAttribute(
            Type activityHostViewModelType = null,
            int fragmentContentId = DefaultFragmentContentId,
            bool addToBackStack = false,
            int enterAnimation = int.MinValue,
            int exitAnimation = int.MinValue,
            int popEnterAnimation = int.MinValue,
            int popExitAnimation = int.MinValue,
            int transitionStyle = int.MinValue,
            Type fragmentHostViewType = null,
            bool isCacheableFragment = false)
        {
            ActivityHostViewModelType = activityHostViewModelType;
            FragmentContentId = fragmentContentId;
            AddToBackStack = addToBackStack;
            EnterAnimation = enterAnimation;
            ExitAnimation = exitAnimation;
            PopEnterAnimation = popEnterAnimation;
            PopExitAnimation = popExitAnimation;
            TransitionStyle = transitionStyle;
            FragmentHostViewType = fragmentHostViewType;
            IsCacheableFragment = isCacheableFragment;
        }

        public Type ActivityHostViewModelType { get; set; }

        public int FragmentContentId { get; set; }

        public bool AddToBackStack { get; set; }

        public int EnterAnimation { get; set; }

        public int ExitAnimation { get; set; }

        public int PopEnterAnimation { get; set; }

        public int PopExitAnimation { get; set; }

        public int TransitionStyle { get; set; }

        public Type FragmentHostViewType { get; set; }

        public bool IsCacheableFragment { get; set; }

        /// <summary>
        /// The tag (and back stack name) of the fragment; the view type's full name by default.
        /// </summary>
        public string Tag { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class MvxDialogFragmentPresentationAttribute : MvxFragmentPresentationAttribute
    {
        public MvxDialogFragmentPresentationAttribute(
            Type activityHostViewModelType = null,
            int fragmentContentId = DefaultFragmentContentId,
            bool addToBackStack = false,
            bool cancelable = true)
            : base(activityHostViewModelType, fragmentContentId, addToBackStack)
        {
            Cancelable = cancelable;
        }

        public bool Cancelable { get; set; }
    }
}
