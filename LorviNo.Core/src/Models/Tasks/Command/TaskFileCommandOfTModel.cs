/*
 * Base for commands whose answer is a set of files: it uploads them through the commands service,
 * copies the returned URLs onto the matching files and stores the URL list as a JSON answer. A
 * failed or partial upload raises an exception before Answer is changed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using LorviNo.Core.Exceptions;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Services;
using LorviNo.Models.Commands;
using LorviNo.Networking.Models.Responses.Tasks;

namespace LorviNo.Core.Models.Tasks.Command
{
    public abstract class TaskFileCommand<TModel> : TaskCommand<TModel>, IResponseToApi, ITaskFileCommand
        where TModel : BaseTaskCommandPresentationModel, new() 
    {
        public TaskFileCommand() => Files = new ObservableCollection<File>();

        public TaskFileCommand(IList<File> files) => Files = new MvxObservableCollection<File>(files);

        public ObservableCollection<File> Files { get; }

        public virtual string Response()
        {
            var urlFile = new List<string>();
            
            foreach (var file in Files)
            {
                urlFile.Add(file.FileUrl);
            }

            // Gives a JSON array of URL strings in Files order; a file without a URL is written as
            // null.
            return JsonConvert.SerializeObject(urlFile);
        }
        
        public override async Task UploadMediaFiles()
        {
            var mediaList = await _commandsService.Value.UploadTaskFileCommandData(this, default);

            UpdateMediaFilesForCommand(mediaList);
            
            // Reached only when every check in UpdateMediaFilesForCommand passes.
            Answer = Response();
        }

        private void UpdateMediaFilesForCommand(IEnumerable<MediaResponse> mediaList)
        {
            if (mediaList == null)
            {
                throw new UnableToUploadMediaException("cannot upload file");
            }
            
            // Any timeout entry is reported as a timeout before any URL is applied.
            if (mediaList.Any(m => m.IsTimeoutError))
            {
                throw new UnableToUploadTimeoutException("timeout");
            }
            
            foreach (MediaResponse mediaResponse in mediaList)
            {
                // A null entry or empty URL throws; files matched by earlier entries keep their
                // new URLs.
                if (string.IsNullOrEmpty(mediaResponse?.Url))
                {
                    throw new UnableToUploadMediaException("cannot upload file");
                }

                // Matched by FileName, first match only; responses naming no file are ignored.
                var fileToUpdate = Files.FirstOrDefault(f => f.FileName == mediaResponse.FileName);

                if (fileToUpdate != null)
                {
                    fileToUpdate.FileUrl = mediaResponse.Url;
                }
            }

            // Fails the whole upload if any file still reports IsUploaded false after the URLs are
            // applied.
            if (Files.Any(x => x.IsUploaded == false))
            {
                throw new UnableToUploadMediaException("Not all files was uploaded");
            }
        }
    }
}
