using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Views;
using Android.Widget;
using LorviNo.Core.Models.Tasks.Command;

namespace LorviNo.Droid.Adapters
{
    /// <summary>
    /// Scrolls the view that currently shows a count step to its right edge when a count is added.
    /// Each step gets one handler, however often it is bound, and a recycled view follows only the
    /// step it shows now.
    /// </summary>
    public class CountStepScrollViews
    {
        private readonly HashSet<TaskCommandCount> _subscribedSteps = new HashSet<TaskCommandCount>();

        private readonly Dictionary<TaskCommandCount, HorizontalScrollView> _scrollViews = new Dictionary<TaskCommandCount, HorizontalScrollView>();

        public void Bind(TaskCommandCount step, HorizontalScrollView scrollView)
        {
            foreach (var staleStep in _scrollViews.Where(p => p.Value == scrollView).Select(p => p.Key).ToList())
            {
                _scrollViews.Remove(staleStep);
            }

            _scrollViews[step] = scrollView;
            if (_subscribedSteps.Add(step))
            {
                step.AddClicked += async (o, args) =>
                {
                    // The short delay lets the new counter view be laid out before scrolling, so
                    // the scroll reaches the real right edge.
                    await Task.Delay(200);

                    if (_scrollViews.TryGetValue(step, out var currentScrollView))
                    {
                        currentScrollView?.FullScroll(FocusSearchDirection.Right);
                    }
                };
            }
        }
    }
}
