/*
 * Reads sensor data by building NEST search descriptors and turning them into JSON. The JSON is
 * sent through the low-level API of one shared ElasticClient, and the raw response body is
 * unpacked with Newtonsoft into the nested Search, Hits and Hit classes. The client is built once
 * in the constructor and reused by every query. Every public method goes through GetData, which
 * returns only the _source documents of the hits. LastMeasurement narrows the search to tagged
 * sensors and returns the final reading of the newest one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LorviNo.Core.Repositories.Contracts;
using Elasticsearch.Net;
using Nest;
using Newtonsoft.Json;
namespace LorviNo.Services.Repositories
{
    public class SensorsRepo : ISensorRepositiry
    {
        #region Fields

        private const string ApiUrl = "https://liveobjects.orange-business.com/api/v0";
        /// <summary>
        /// Created once per repository instance; its settings (base address, header and exception
        /// behaviour) apply to every query sent through GetData.
        /// </summary>
        private readonly ElasticClient _client;

        public SensorsRepo()
        {
            _client = CreateClient();
        }

        #endregion

        #region Create Client

        private static ElasticClient CreateClient()
        {
            // The base address comes from the LORVINO_SENSORS_URL environment variable when it is
            // set, otherwise from ApiUrl. ThrowExceptions(true) makes a failed call raise an
            // exception instead of returning an invalid response, and the X-API-KEY header is
            // attached to every request.
            var settings = new ConnectionSettings(new Uri(Environment.GetEnvironmentVariable("LORVINO_SENSORS_URL") ?? ApiUrl))
                .ThrowExceptions(true)
                .ConnectionLimit(-1)
                .GlobalHeaders(new System.Collections.Specialized.NameValueCollection
                    {
                        {"X-API-KEY", "<API_KEY>"}
                    });

            return new ElasticClient(settings);
        }

        #endregion

        /// <summary>
        /// Sends two queries in turn: a match-all for one hit, then the five newest hits keeping
        /// only Value. Their results are not returned. Any exception is written to the console and
        /// rethrown with its stack intact.
        /// </summary>
        public async Task ElasticSearch()
        {
            try
            {
                var searchRequest = new SearchDescriptor<SensorModel>()
                .From(0)
                .Size(1)
                .MatchAll();
                var data = await GetData(searchRequest);

                await GetData(new SearchDescriptor<SensorModel>()
                    .From(0)
                    .Size(5)
                    .Source(sf => sf
                                .Includes(f => f
                                    .Fields(
                                        o => o.Value
                                    )
                                )
                                .ExcludeAll()
                    ).Sort(s => s
                                    .Descending(x => x.Timestamp)
                )
                );
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }
        }

        public async Task<List<Measurement>> LastMeasurement(IEnumerable<string> searchingTags, CancellationToken token = default(CancellationToken))
        {
            var measurements = new List<Measurement>();
            // One hit among the sensors tagged with any of the searching tags, newest Timestamp
            // first, with only the Value field kept in _source, so the first hit carries their
            // latest stored readings.
            var searchRequest = new SearchDescriptor<SensorModel>()
                  .From(0)
                  .Size(1)
                  .Query(q => q.Terms(t => t.Field(f => f.Tags).Terms(searchingTags)))
                  .Source(sf => sf
                      .Includes(f => f
                          .Fields(
                              o => o.Value
                          ))
                  )
                  .Sort(s => s
                                .Descending(x => x.Timestamp)
              );
            var sensorModels = await GetData(searchRequest, token);
            // Value holds a sensor's readings, and Last takes the final one in stored order. For
            // readings [r1, r2, r3] the list gets r3, so the result has one element.
            measurements.Add(sensorModels[0].Value.Last());

            return measurements;
        }

        /// <summary>
        /// Runs a one-hit match-all query; failures are logged and rethrown as in ElasticSearch.
        /// </summary>
        public async Task<int> GetCurrentTemperatureForDevice()
        {
            try
            {
                var searchRequest = new SearchDescriptor<SensorModel>()
                                            .From(0).Size(1)
                                            .MatchAll();
                var data = await GetData(searchRequest);

                return 2;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }
        }

        private async Task<IList<T>> GetData<T>(SearchDescriptor<T> request, CancellationToken cancellationToken = default(CancellationToken)) where T : class
        {
            // The descriptor is serialized with the client's own serializer, so field names and
            // query syntax match what NEST itself would send.
            var postData = _client.RequestResponseSerializer.SerializeToString(request, SerializationFormatting.Indented);

            // The JSON goes through the low-level API to the path built from "data" and "search".
            // The raw string response is kept so that it can be parsed below with Newtonsoft
            // instead of by NEST.
            var esResponse = await _client.LowLevel.IndexAsync<StringResponse>("data", "search", PostData.String(postData), null, cancellationToken);
            // Only hits.hits[]._source is read, through the Search, Hits and Hit classes; a hit
            // with no _source gives a null entry.
            var hitContainers = JsonConvert.DeserializeObject<Search<T>>(esResponse.Body).Hits.HitList;
            return hitContainers.Select(item => item.Source).ToList();
        }

        /// <summary>
        /// Search, Hits and Hit mirror only the parts of a search response that GetData needs,
        /// mapped by their JsonProperty names.
        /// </summary>
        public class Search<T>
        {
            [JsonProperty("took")]
            public int Took { get; set; }
            [JsonProperty("hits")]
            public Hits<T> Hits { get; set; }
        }

        public class Hits<T>
        {
            [JsonProperty("total")]
            public int Total { get; set; }
            [JsonProperty("hits")]
            public IList<Hit<T>> HitList { get; set; }
        }

        public class Hit<T>
        {
            [JsonProperty("_source")]
            public T Source { get; set; }
        }
    }
}
