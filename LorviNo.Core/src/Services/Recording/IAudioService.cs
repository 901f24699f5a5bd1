/*
 * Records and plays audio. StartRecorder takes an untyped object, and StopRecorder returns the
 * recording as a File. Flags report whether it is recording or playing.
 */
using System.Threading.Tasks;
using File = LorviNo.Core.Models.Tasks.Command.File;

namespace LorviNo.Core.Services.Recording
{
  public interface IAudioService
  {
    void StartRecorder(object recordingObject);
    File StopRecorder();
    Task StartPlayerAsync(string filePath);
    void StopPlayer();
    bool IsRecording { get; }
    bool IsPlaying { get; }
    object RecordingObject { get; }
  }
}
