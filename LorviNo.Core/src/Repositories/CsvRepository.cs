using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using MvvmCross;
using LorviNo.Core.Configuration.Modules;
using LorviNo.Core.Models.Tasks;
using LorviNo.Networking.ApiInterfaces;

namespace LorviNo.Core.Repositories
{
    /// <summary>
    /// Reads the product list of a product-list step from the server's CSV file: a header line
    /// naming the columns (ProductName, and Id and HowMuch when given) and one product per line,
    /// separated by semicolons. A product without an Id column is numbered by its line, from 1.
    /// Server errors are thrown to the caller.
    /// </summary>
    public class CsvRepository
    {
        private readonly IRestService _restService = Mvx.IoCProvider.Resolve<IRestService>();

        public async Task<IList<ProductData>> DownloadProductsForCommand(int commandId)
        {
            var response = await _restService.Execute<IFilesApi, HttpContent>(api => api.GetProductsList(commandId, default));
            if (!response.IsSuccess)
            {
                throw new InvalidOperationException(response.FormattedErrorMessages);
            }

            var lines = (await response.Results.ReadAsStringAsync())
                .Split('\n')
                .Select(l => l.Replace("\"", "").Replace("\r", ""))
                .Where(l => l.Contains(";"))
                .Select(l => l.Split(';'))
                .ToList();

            var products = new List<ProductData>();
            if (lines.Count == 0)
            {
                return products;
            }

            var header = lines[0].ToList();
            var nameIndex = header.IndexOf("ProductName");
            var idIndex = header.IndexOf("Id");
            var howMuchIndex = header.IndexOf("HowMuch");

            foreach (var line in lines.Skip(1))
            {
                var product = new ProductData
                {
                    ProductName = nameIndex >= 0 && nameIndex < line.Length ? line[nameIndex] : null,
                    Id = idIndex >= 0 && idIndex < line.Length && int.TryParse(line[idIndex], out var id) ? id : products.Count + 1
                };
                if (howMuchIndex >= 0 && howMuchIndex < line.Length && int.TryParse(line[howMuchIndex], out var howMuch))
                {
                    product.HowMuch = howMuch;
                }

                products.Add(product);
            }

            return products;
        }
    }
}
