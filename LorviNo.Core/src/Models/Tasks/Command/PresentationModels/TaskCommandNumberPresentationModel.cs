/*
 * Presentation model for number commands, with BigInteger bounds so limits beyond the long range
 * fit, plus an IsPesel flag.
 */
using System.Numerics;
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    [TaskCommandPresentationModel(CommandType.Number)]
    public class TaskCommandNumberPresentationModel : BaseTaskCommandPresentationModel
    {
        public BigInteger MinFieldValue { get; set; }

        public BigInteger MaxFieldValue { get; set; }
        public bool IsPesel { get; set; }
    }
}
