/*
 * Contract for asynchronously fetching a list of photo strings.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LorviNo.Core.Commands.Chat
{
  public interface IPhotosService
  {
    Task<List<string>> GetPhotos();
  }
}
