/*
 * A photo path for display, with a delete command left out of JSON and a removable flag that
 * defaults to true.
 */
using MvvmCross.Commands;
using Newtonsoft.Json;
using LorviNo.Core.Models.Base;

namespace LorviNo.Core.Models.Tasks.Command
{
    public class TakenPhoto : BindableObject
    {
        public string PhotoPath { get; set; }

        [JsonIgnore]
        public IMvxCommand DeletePhotoCommand { get; set; }

        public bool IsRemovable { get; set; } = true;
    }
}
