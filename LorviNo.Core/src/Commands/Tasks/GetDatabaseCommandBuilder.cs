/*
 * Downloads the product list for one command, parses it into EAN and product-name records, and
 * stores them as a new entry in the product EAN list repository. ExecuteCommandAction sets the
 * IsDatabaseLoading flag on the shared TaskCommandEanList for the duration of the work. It stores
 * the results and sets DatabaseIsValid only when DownloadProductsForCommand reports success. That
 * method unzips a .csv from the REST response, or reads the body as plain text, and parses
 * semicolon-separated lines. Every exception inside it comes back as an error response.
 */
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Configuration.Modules;
using LorviNo.Core.Models.Products;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Services;
using MvvmCross;
using LorviNo.Networking.Models.Responses;
using LorviNo.Core.Repositories;
using LorviNo.Database.Models.Tasks;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Refit;
using LorviNo.Core.Repositories.Contracts;
using LorviNo.Networking.ApiInterfaces;
using System.Net.Http;
using DynamicData;

namespace LorviNo.Core.Commands.Tasks
{
    public class GetDatabaseCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly TaskCommandEanList _taskCommandEanList;

        private readonly IRestService _restService;

        private readonly IZipHelper _zipHelper;

        private readonly IProductEansListRepository _productEansListRepository;

        /// <summary>
        /// The REST service and zip helper are resolved from the MvvmCross IoC container here, so
        /// both must be registered before this builder is created.
        /// </summary>
        public GetDatabaseCommandBuilder(TaskCommandEanList taskCommandEanList, IProductEansListRepository productEansListRepository)
        {
            _taskCommandEanList = taskCommandEanList;
            _productEansListRepository = productEansListRepository;
            _restService = Mvx.IoCProvider.Resolve<IRestService>();
            _zipHelper = Mvx.IoCProvider.Resolve<IZipHelper>();
        }

        protected override async Task ExecuteCommandAction()
        {
            _taskCommandEanList.IsDatabaseLoading = true;

            // Downloading happens only when the source file's last edit date is earlier than the
            // current time; otherwise the call just sets and clears the loading flag.
            if (_taskCommandEanList.SourceFileLastEditDate < DateTimeOffset.Now)
            {
                _productEansListRepository.Find(l => l.LastEditDate == _taskCommandEanList.SourceFileLastEditDate).LastOrDefault();

                var downloadProductsResponse = await DownloadProductsForCommand();
                if (!downloadProductsResponse.IsSuccess)
                {
                    _taskCommandEanList.IsDatabaseLoading = false;
                    return;
                }

                // Each successful download adds a new entry with a fresh MobileId, keyed to the
                // command and stamped with the source file's edit date; only after that is the
                // database marked valid.
                _productEansListRepository.Store(new EanProductDataList()
                {
                    CommandId = _taskCommandEanList.CommandId,
                    MobileId = Guid.NewGuid(),
                    LastEditDate = _taskCommandEanList.SourceFileLastEditDate,
                    ProductDataList = downloadProductsResponse.Results
                });

                _taskCommandEanList.DatabaseIsValid = true;
            }

            _taskCommandEanList.IsDatabaseLoading = false;
        }

        private async Task<Response<List<EanProductData>>> DownloadProductsForCommand()
        {
            var products = new List<EanProductData>();
            try
            {
                var response = await _restService.Execute((IFilesApi api) => api.GetProducts(_taskCommandEanList.CommandId, new System.Threading.CancellationToken()));
                if (response.IsSuccess)
                {
                    var responseStr = string.Empty;
                    try
                    {
                        // The body is first treated as a zip archive and its .csv entry extracted;
                        // any exception while extracting or reading falls to the catch, which
                        // reads the body as plain text.
                        using (var stream = await response.Results.ReadAsStreamAsync())
                        using (var fileDataInZip = await _zipHelper.ExtractZipToStream(stream, ".csv"))
                        {
                            // Rewinds the extracted stream so reading starts at its first byte,
                            // not where extraction left the position.
                            fileDataInZip.Position = 0;

                            using (var reader = new StreamReader(fileDataInZip))
                            {
                                responseStr = await reader.ReadToEndAsync();
                            }
                        }
                    }
                    catch (Exception extractionException)
                    {
                        _ = extractionException;
                        responseStr = await response.Results.ReadAsStringAsync();
                    }

                    var nameIndex = -1;
                    var eanIndex = -1;

                    foreach (var line in responseStr.Split('\n'))
                    {
                        if (!string.IsNullOrEmpty(line))
                        {
                            var lineStr = line.Replace("\"", "").Replace("\r", "");

                            if (lineStr.Contains(";"))
                            {
                                var splintedLine = lineStr.Split(';');

                                // The first line containing a semicolon is taken as the header and
                                // fixes both column positions for all later rows: with
                                // Ean;ProductName, eanIndex is 0 and nameIndex is 1.
                                if (nameIndex == -1)
                                {
                                    nameIndex = splintedLine.IndexOf("ProductName");
                                    eanIndex = splintedLine.IndexOf("Ean");
                                }

                                // Rows whose EAN field is not an unsigned integer are skipped,
                                // which also drops the header row. The EAN is stored as the parsed
                                // number's text, so 05901234 is saved as 5901234. A missing header
                                // column or a short row makes the index access throw, and the
                                // general catch returns that as an error.
                                if (ulong.TryParse(splintedLine[eanIndex], out ulong ean))
                                {
                                    var product = new EanProductData()
                                    {
                                        MobileId = Guid.NewGuid(),
                                        Ean = ean.ToString(),
                                        ProductName = splintedLine[nameIndex],
                                    };
                                    products.Add(product);
                                }
                            }
                        }
                    }

                    responseStr = null;
                    return new Response<List<EanProductData>>(products);
                }
                else
                {
                    return new Response<List<EanProductData>>(new List<EanProductData>()).AddErrorMessage(response.FormattedErrorMessages);
                }
            }
            catch (ApiException ex)
            {
                // A 404 gets a specific message; other API errors are reported with their own
                // message.
                if (ex.StatusCode == HttpStatusCode.NotFound)
                {
                    return new Response<List<EanProductData>>(new List<EanProductData>()).AddErrorMessage("Wygląda na to że baza nie jest wrzucona na serwer. Skontaktuj się z administracją.");
                }
                return new Response<List<EanProductData>>(new List<EanProductData>()).AddErrorMessage(ex.Message);
            }
            catch (Exception ex)
            {
                // Any other exception becomes an error response with an empty list and the
                // exception's message.
                return new Response<List<EanProductData>>(new List<EanProductData>()).AddErrorMessage(ex.Message);
            }

            return new Response<List<EanProductData>>(products);
        }
    }
}
