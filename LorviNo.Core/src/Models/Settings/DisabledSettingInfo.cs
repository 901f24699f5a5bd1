/*
 * Builds a dropdown of entries read from the disabled_codes.txt asset and preselects the first
 * one.
 */
namespace LorviNo.Core.Models.Settings
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MvvmCross;
    using LorviNo.Core.Services.Files;

    public class DisabledInfo : IDropdownItem
    {
        public string Id { get; }
        public string Name { get; }

        public DisabledInfo(string id, string name)
        {
            Id = id;
            Name = name;
        }
    }

    public class DisabledSettingInfo : DropdownSettingInfo<DisabledInfo>
    {
        public DisabledSettingInfo(string title)
        {
            Title = title;

            Items.AddRange(CreateList());

            // The file must yield at least one entry, as First throws on an empty list.
            SelectedItem = Items.First();
        }

        /// <summary>
        /// Runs as a lazy iterator, so the file is read when AddRange enumerates it. Each
        /// newline-separated line is split at ';'; the first field becomes Id and the second
        /// becomes Name with a line break appended, so every line needs at least one ';'.
        /// </summary>
        private IEnumerable<DisabledInfo> CreateList()
        {
            var loader = Mvx.IoCProvider.Resolve<ICoreAssetLoadService>();
            var input = loader.LoadAssetFile("disabled_codes.txt");

            var items = input.Split('\n');

            foreach (var item in items)
            {
                var values = item.Split(';');

                yield return new DisabledInfo(values[0], values[1] + Environment.NewLine);
            }
        }
    }
}
