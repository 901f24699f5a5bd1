/*
 * Joins the URLs of the attached files into one semicolon-separated string, which serves as this
 * parameter's Input. Files come in only through AddFiles, and the string is rebuilt from the list
 * on each read.
 */
using System.Collections.Generic;
using LorviNo.Models.Commands;


namespace LorviNo.Core.Models.Tasks.Command
{
    public class AdditionalParameterWithFile : AdditionalParameter
    {
        private readonly List<File> Files = new List<File>();

        public override string Input => GetUpladedFilesUrls();

        private string GetUpladedFilesUrls()
        {
            var filesUrlString = string.Empty;

            if (Files.Count == 0)
            {
                return filesUrlString;
            }

            // A separator goes only before a later entry whose URL is non-empty, so URLs "a", "",
            // "b" give "a;b" and no doubled semicolon.
            for (var i = 0; i < Files.Count; i++)
            {
                var file = Files[i];

                if (i != 0 && !string.IsNullOrEmpty(file.FileUrl))
                {
                    filesUrlString += ";";
                }

                filesUrlString += file.FileUrl;
            }

            return filesUrlString;
        }

        public void AddFiles(IEnumerable<File> files)
        {
            Files.AddRange(files);
        }
    }
}
