/*
 * A piece of training content with editable text, released through IDisposable.
 */
using System;

namespace LorviNo.Core.Models.Trainings
{
  public interface ITrainingPart : IDisposable
  {
    public string Text { get; set; }
  }
}
