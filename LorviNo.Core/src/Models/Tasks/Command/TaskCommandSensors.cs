/*
 * Task command that shows the latest sensor reading for a set of search tags. The constructor
 * starts LoadData at once and keeps the running task in LoadingTask. The reading is formatted into
 * Measure and LastMeasure; on an exception, Measure holds the exception message. Setting
 * IsExpanded to false on an already collapsed item cancels the request, and expanding the item
 * marks the command completed.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross;
using Newtonsoft.Json;
using LorviNo.Core.Repositories.Contracts;

namespace LorviNo.Core.Models.Tasks.Command
{
    public class TaskCommandSensors : TaskCommand
    {
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();
        private readonly ISensorRepositiry _sensorRepositiry;
        private readonly string _temperatureDescription;

        public TaskCommandSensors(IEnumerable<string> searchTags, string temperatureDescription)
        {
            _sensorRepositiry = Mvx.IoCProvider.Resolve<ISensorRepositiry>();
            // SearchTags must be set before LoadData starts, because the repository call reads it.
            SearchTags = searchTags;
            LoadingTask = LoadData();
            OptionType = OptionType.Sensors;
            _temperatureDescription = temperatureDescription;
        }

        private List<Measurement> Sensors { get; set; }

        private Task<bool> LoadingTask { get; }

        public IEnumerable<string> SearchTags { get; set; }

        public override bool IsExpanded
        {
            get => base.IsExpanded;
            set
            {
                // Cancels only when the new value is false and the current one is already false. A
                // change from true to false does not cancel.
                if (value == _isExpanded && !value)
                {
                    _cts.Cancel();
                }
                base.IsExpanded = value;
            }
        }

        /// <summary>
        /// Expanding alone completes the command; no input is required.
        /// </summary>
        protected override void OnExpanded()
        {
            IsCompleted = true;
        }

        public string Measure { get; private set; }
        public string LastMeasure { get; private set; }

        private async Task<bool> LoadData()
        {
            try
            {
                Sensors = await _sensorRepositiry.LastMeasurement(SearchTags, _cts.Token);
                Measure = CreateReturnString();

                return true;
            }
            catch (System.Exception e)
            {
                Measure = e.Message;
                return false;
            }
            finally
            {
                // Raised after Measure is set, whether loading succeeded or failed.
                OnPropertyChanged(nameof(Description));
            }
        }

        /// <summary>
        /// Uses only the first measurement; among its params, the last one of type "temperature"
        /// wins. Without one, the result is an empty string while LastMeasure is still set. An
        /// empty list returns a fixed text and leaves LastMeasure unset.
        /// </summary>
        private string CreateReturnString()
        {
            if (Sensors.Count < 1)
                return "Brak wyników";

            var returnValue = "";
            var sensor = Sensors[0];
            foreach (var param in sensor.Params)
                if (param.Type == "temperature")
                    returnValue = $"{_temperatureDescription}: {param.Value} ℃";

            LastMeasure = "Ostatni odczyt: " + sensor.MeasuredAt;

            return returnValue;
        }
    }
}
