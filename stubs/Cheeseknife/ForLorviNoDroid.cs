// Stand-in for the part of Cheeseknife that LorviNo's Android app (LorviNo.Droid) calls and Cheeseknife.cs
// lacks: injecting a custom view's own [InjectView] fields from its children.
using Android.Views;

namespace Com.Lilarcor.Cheeseknife
{
    public static partial class Cheeseknife
    {
        public static void Inject(View parent) => Inject(parent, parent);
    }
}
