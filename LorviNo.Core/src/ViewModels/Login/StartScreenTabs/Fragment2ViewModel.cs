/*
 * Moves a distance value forward on a timer for one start-screen guide page. The timer is started
 * in the constructor with an 1800 ms interval, but TimerOnTick is attached only in Resumed and
 * detached in Paused and Close, so Distance changes only while the page is resumed. Each tick adds
 * 0.1. Close also resets the value to zero.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Localization;
using LorviNo.Core.Messenging.Observers.Start;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Help;

namespace LorviNo.Core.ViewModels.Login.StartScreenTabs
{
    public class Fragment2ViewModel : StartScrenGuideViewModel
    {
        private readonly Services.Timer.ITimer _timer;

        private double _distance;
        public Fragment2ViewModel(Services.Timer.ITimer timer)
        {
            _timer = timer;
            // Starts the timer at construction; ticks before Resumed reach no handler here.
            _timer.Start(TimeSpan.FromMilliseconds(1800));
        }

        private void TimerOnTick()
        {
            // Ten ticks give about 1.0, not exactly, because 0.1 has no exact binary double form.
            Distance += 0.1;
        }

        public double Distance
        {
            get => _distance;
            // Raises a change notification on every assignment, even when the value is unchanged.
            set
            {
                _distance = value;
                RaisePropertyChanged();
            }
        }

        public override void Resumed()
        {
            // Pairs with the detach in Paused; each resume without a pause in between would add
            // another handler.
            _timer.Tick += TimerOnTick;
            base.Resumed();
        }

        public override void Paused()
        {
            _timer.Tick -= TimerOnTick;
            base.Paused();
        }

        public override async Task<bool> Close()
        {
            _timer.Tick -= TimerOnTick;
            // Writes the field directly, so no change notification is raised for the reset.
            _distance = 0.0;
            return await base.Close();
        }
    }
}
