/*
 * Keeps a running total of vertical scroll for a menu recycler and, once a reference rect is
 * available, sets the fragment view model's AvatarVisible flag. The flag depends on where the
 * avatar's starting Y, moved up by the scrolled distance, falls relative to the recycler's visible
 * top edge.
 */
using Android.Graphics;
using AndroidX.RecyclerView.Widget;
using LorviNo.Core.ViewModels.Menu;

namespace LorviNo.Droid.Fragments.Menu
{
    public class MenuScrolledListener<TMenuViewModel> : RecyclerView.OnScrollListener
    where TMenuViewModel : MenuViewModel
    {
        private readonly AgentMenuFragment _menuFragment;
        private int _initialAvatarY;

        private Rect _rect;
        private int _scrollY;

        private int _scrolledY;

        public MenuScrolledListener(AgentMenuFragment menuFragment)
        {
            _menuFragment = menuFragment;
        }

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);

            // dy is negative when scrolling up, so the sum tracks the net offset from the first
            // scroll event.
            _scrolledY += dy;
            _scrollY = _scrolledY;

            if (_rect != null)
            {
                recyclerView.GetGlobalVisibleRect(_rect);

                // Example: avatar start 300, scrolled 250 gives 50; with a visible top of 80, 50 <
                // 80 sets AvatarVisible to true.
                var x1 = _initialAvatarY - _scrollY;
                if (x1 < _rect.Top)
                {
                    _menuFragment.ViewModel.AvatarVisible = true;
                }
                else
                {
                    // When x1 equals the top exactly, neither branch runs and the flag keeps its
                    // last value.
                    if (x1 > _rect.Top)
                    {
                        _menuFragment.ViewModel.AvatarVisible = false;
                    }
                }
            }
        }
    }
}
