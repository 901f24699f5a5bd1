// Stand-in for LorviNo's back-end server (and, on the same port, for the Elasticsearch index that
// SensorsRepo writes to): an ASP.NET Core minimal API bound to the address of its settings
// ("Urls" in appsettings.json, or --urls, or ASPNETCORE_URLS). It serves the routes of LorviNo.Networking's Refit
// interfaces, the SignalR hubs of the chat services and the Elasticsearch document routes, from the
// in-memory state of Store seeded by seed.json. Bodies are read and written with Newtonsoft.Json,
// as the app does. Every route but the authentication ones (and Elasticsearch's) demands
// "Authorization: Bearer <token>"; errors are HTTP status codes, as the app maps them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Requests.Rate;
using LorviNo.Networking.Models.Requests.Settings;
using LorviNo.Networking.Models.Responses.Tasks.Command;

namespace LorviNo.Backend
{
    public static class Program
    {
        private static Store _store;

        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions
            {
                Args = args,
                ContentRootPath = AppContext.BaseDirectory
            });

            var seedFile = builder.Configuration["Backend:SeedFile"] ?? "seed.json";
            var seedPath = Path.IsPathRooted(seedFile) ? seedFile : Path.Combine(AppContext.BaseDirectory, seedFile);
            var accessLifetime = double.Parse(builder.Configuration["Backend:AccessTokenLifetimeSeconds"] ?? "3600", CultureInfo.InvariantCulture);
            var refreshLifetime = double.Parse(builder.Configuration["Backend:RefreshTokenLifetimeSeconds"] ?? "2592000", CultureInfo.InvariantCulture);
            _store = new Store(seedPath, accessLifetime, refreshLifetime, line => Console.WriteLine(line));

            builder.Services.AddSingleton(_store);
            builder.Services.AddSignalR();
            var app = builder.Build();

            app.Use(async (context, next) =>
            {
                if ((context.Request.Path.StartsWithSegments("/chat/message") || context.Request.Path.StartsWithSegments("/task/photoResult"))
                    && HubAccess.UserOf(context, _store) == null)
                {
                    context.Response.StatusCode = 401;
                    return;
                }

                await next();
            });

            app.MapHub<ChatHub>("/chat/message");
            app.MapHub<PhotoResultHub>("/task/photoResult");
            MapAuthentication(app);
            MapSettings(app);
            MapTasks(app);
            MapTrainingsAndWallet(app);
            MapElasticsearch(app);

            app.Lifetime.ApplicationStarted.Register(() =>
            {
                Console.WriteLine($"LorviNo back-end stand-in listening on {string.Join(", ", app.Urls)} ({_store.UserCount} users, {_store.TaskCount} tasks from {seedPath})");
            });
            app.Run();
        }

        // ------------------------------------------------------------------ routes

        private static void MapAuthentication(WebApplication app)
        {
            app.MapPost("/api/token", (HttpContext ctx) => Open(ctx, async () => _store.Token(await JsonBody(ctx))));
            app.MapPost("/api/register", (HttpContext ctx) => Open(ctx, async () => _store.Register(await JsonBody(ctx))));
            app.MapGet("/api/phoneConfirm", (HttpContext ctx) => Open(ctx, () => _store.ConfirmPin(Q(ctx, "PinCode"), Q(ctx, "PhoneNumber"))));
            app.MapGet("/api/resendSmsCode", (HttpContext ctx) => Open(ctx, () => _store.ResendSmsCode(Q(ctx, "phonePrefix"), Q(ctx, "phoneNumber"), QInt(ctx, "codeType"))));
            app.MapGet("/api/resetPassword", (HttpContext ctx) => Open(ctx, () => _store.ResetPassword(Q(ctx, "email"))));
            app.MapDelete("/api/remove", (HttpContext ctx) => Authed(ctx, async user => _store.DeleteAccount(user, await JsonBody(ctx))));
        }

        private static void MapSettings(WebApplication app)
        {
            app.MapGet("/api/settings/voivodeships", (HttpContext ctx) => Authed(ctx, user => _store.GetVoivodeships(QInt(ctx, "countryId"))));
            app.MapGet("/api/settings/countries", (HttpContext ctx) => Authed(ctx, user => _store.GetCountries()));
            app.MapGet("/api/settings/userInfo", (HttpContext ctx) => Authed(ctx, user => _store.GetUserInfo(user, BaseUrl(ctx))));
            app.MapPost("/api/settings/userInfo", (HttpContext ctx) => Authed(ctx, async user => _store.PostUserInfo(user, await Body<UserInfo>(ctx))));
            app.MapGet("/api/settings/notificationsSettings", (HttpContext ctx) => Authed(ctx, user => _store.GetNotificationsSettings(user)));
            app.MapPost("/api/settings/notificationsSettings", (HttpContext ctx) => Authed(ctx, async user => _store.PostNotificationsSetting(user, await Body<NotificationSettingRequest>(ctx))));
            app.MapPost("/api/settings/changePassword", (HttpContext ctx) => Authed(ctx, async user => _store.ChangePassword(user, await Body<PasswordData>(ctx))));
            app.MapPost("/api/settings/addPhoto", (HttpContext ctx) => Authed(ctx, async user =>
            {
                var file = await FileOf(ctx);
                return _store.AddPhoto(user, QInt(ctx, "photoType", -1), file.Name, file.ContentType, file.Bytes, BaseUrl(ctx));
            }));
            app.MapGet("/api/settings/photoUrl", (HttpContext ctx) => Authed(ctx, user => _store.GetFile(Q(ctx, "path"))));
            app.MapGet("/api/settings/registeredAddress", (HttpContext ctx) => Authed(ctx, user => _store.GetRegisteredAddress(user)));
            app.MapGet("/api/settings/currentAddress", (HttpContext ctx) => Authed(ctx, user => _store.GetCurrentAddress(user)));
            app.MapGet("/api/settings/correspondenceAddress", (HttpContext ctx) => Authed(ctx, user => _store.GetCorrespondenceAddress(user)));
            app.MapPost("/api/settings/registeredAddress", (HttpContext ctx) => Authed(ctx, async user => _store.PostRegisteredAddress(user, await Body<RegisteredAddress>(ctx))));
            app.MapPost("/api/settings/currentAddress", (HttpContext ctx) => Authed(ctx, async user => _store.PostCurrentAddress(user, await Body<Address>(ctx))));
            app.MapPost("/api/settings/correspondenceAddress", (HttpContext ctx) => Authed(ctx, async user => _store.PostCorrespondenceAddress(user, await Body<Address>(ctx))));
            app.MapGet("/api/settings/taxOfficeSettings", (HttpContext ctx) => Authed(ctx, user => _store.GetTaxOfficeSettings(user)));
            app.MapPost("/api/settings/taxOfficeSettings", (HttpContext ctx) => Authed(ctx, async user => _store.PostTaxOfficeSettings(user, await Body<TaxOfficeApiModel>(ctx))));

            app.MapGet("/api/addresses/getAddresses", (HttpContext ctx) => Authed(ctx, user =>
                _store.GetAddresses(ctx.Request.Query.ToDictionary(q => q.Key, q => q.Value.ToString(), StringComparer.OrdinalIgnoreCase))));
            app.MapGet("/api/mobileApp", (HttpContext ctx) => Authed(ctx, user => _store.GetAppsWhiteList()));
            app.MapPost("/api/mobileApp", (HttpContext ctx) => Authed(ctx, user => _store.AddAppToWhiteList(Q(ctx, "app"))));
            app.MapPost("/api/registerdevice", (HttpContext ctx) => Authed(ctx, async user => _store.RegisterDevice(user, await Body<DeviceInfo>(ctx))));
            app.MapDelete("/api/registerdevice", (HttpContext ctx) => Authed(ctx, async user => _store.DeregisterDevice(user, await Body<DeviceInfo>(ctx))));
            app.MapGet("/api/notificationPreferences", (HttpContext ctx) => Authed(ctx, user => _store.GetNotificationsPreferences(user)));
            app.MapPost("/api/notificationPreferences", (HttpContext ctx) => Authed(ctx, user =>
                _store.PostNotificationsPreferences(user, QBool(ctx, "smsNotificationPreferred"), QBool(ctx, "pushNotificationPreferred"), QBool(ctx, "voiceSmsNotificationPreferred"))));
        }

        private static void MapTasks(WebApplication app)
        {
            app.MapGet("/api/tasks/{id:int}", (HttpContext ctx) => Authed(ctx, user => _store.GetTask(user, R(ctx, "id"))));
            app.MapGet("/api/taskCommandFormTemplate/{id:int}", (HttpContext ctx) => Authed(ctx, user => _store.GetTaskCommandFormTemplate(R(ctx, "id"), BaseUrl(ctx))));
            app.MapGet("/api/tasks/availableTasksForAgent", (HttpContext ctx) => Authed(ctx, user => _store.GetAvailableTasks(user, QDouble(ctx, "latitude"), QDouble(ctx, "longitude"))));
            app.MapGet("/api/tasks/notReady", (HttpContext ctx) => Authed(ctx, user => _store.GetAgentWorkerTasks(user, QInt(ctx, "pageNumber"), QInt(ctx, "pageSize", 20))));
            app.MapGet("/api/tasks/agentsTasks", (HttpContext ctx) => Authed(ctx, user => _store.GetMyTasks(user)));
            app.MapGet("/api/tasks/{taskId:int}/commandPhotos/{commandId:int}/{photoId:int}", (HttpContext ctx) => Authed(ctx, user =>
                _store.GetPhotoUrl(user, R(ctx, "taskId"), R(ctx, "commandId"), R(ctx, "photoId"))));
            app.MapGet("/api/tasks/getTaskDetails/{taskId:int}", (HttpContext ctx) => Authed(ctx, user => _store.GetTaskDetails(user, R(ctx, "taskId"), QInt(ctx, "locationId"), BaseUrl(ctx))));
            app.MapPost("/api/tasks/{taskId:int}/commandsAnswers", (HttpContext ctx) => Authed(ctx, async user => _store.PostAnswer(user, R(ctx, "taskId"), await Body<TaskCommandResult>(ctx))));
            app.MapPost("/api/tasks/startTask", (HttpContext ctx) => Authed(ctx, user => _store.StartTask(user, QInt(ctx, "agentId"), QInt(ctx, "taskId"), QInt(ctx, "locationId"))));
            app.MapPost("/api/tasks/{taskId:int}/markAsFinished", (HttpContext ctx) => Authed(ctx, async user => _store.MarkAsFinished(user, R(ctx, "taskId"), await Body<List<int>>(ctx))));
            app.MapPost("/api/tasks/{taskId:int}/cancelTask", (HttpContext ctx) => Authed(ctx, user => _store.CancelTask(user, R(ctx, "taskId"))));
            app.MapPost("/api/tasks/reserveTask", (HttpContext ctx) => Authed(ctx, user => _store.ReserveTask(user, QInt(ctx, "taskId"), QInt(ctx, "locationId"))));
            app.MapPost("/api/tasks/{taskId:int}/cancelReservation", (HttpContext ctx) => Authed(ctx, user => _store.CancelReservation(user, R(ctx, "taskId"))));
            app.MapPost("/api/tasks/{taskId:int}/addFile", (HttpContext ctx) => Authed(ctx, async user =>
            {
                var file = await FileOf(ctx);
                return _store.AddFile(user, R(ctx, "taskId"), QInt(ctx, "LocationId"), QInt(ctx, "CommandId"), file.Name, file.ContentType, file.Bytes, BaseUrl(ctx));
            }));
            app.MapGet("/api/tasks/taskHistory", (HttpContext ctx) => Authed(ctx, user => _store.GetRecentTasks(user)));
            app.MapPost("/api/tasks/{taskId:int}/verifyRtr", (HttpContext ctx) => Authed(ctx, async user =>
            {
                var file = await FileOf(ctx);
                var reply = _store.VerifyRtr(user, R(ctx, "taskId"), QInt(ctx, "LocationId"), QInt(ctx, "CommandId"), file.Name, file.ContentType, file.Bytes);
                if (reply.Status == 200)
                {
                    var hub = ctx.RequestServices.GetRequiredService<IHubContext<PhotoResultHub>>();
                    await hub.Clients.Group(HubAccess.GroupOf(user.Id)).SendAsync("Info", $"Photo {file.Name} received; automatic price recognition is not available, type the prices.");
                }

                return reply;
            }));
            app.MapGet("/api/tasks/verifyCtaRecognition", (HttpContext ctx) => Authed(ctx, user => _store.VerifyCtaRecognition(user, Q(ctx, "filename"))));
            app.MapGet("/api/tasks/promoCode/{agentTaskId:int}/{commandId:int}", (HttpContext ctx) => Authed(ctx, user => _store.GetPromoCode(user, R(ctx, "agentTaskId"), R(ctx, "commandId"))));
            app.MapGet("/api/tasks/agentFuelHistory", (HttpContext ctx) => Authed(ctx, user => _store.GetFuelPricesHistory(user)));
            app.MapGet("/api/tasks/commandImportItems/{commandId:int}", (HttpContext ctx) => Authed(ctx, user => _store.GetItemsForItemsList(R(ctx, "commandId"), Q(ctx, "propertyName"))));
            app.MapGet("/api/tasks/getPhotosToRate", (HttpContext ctx) => Authed(ctx, user => _store.GetPhotosToRate(user, QInt(ctx, "taskId"), BaseUrl(ctx))));
            app.MapPost("/api/tasks/ratePhoto", (HttpContext ctx) => Authed(ctx, async user => _store.RatePhoto(user, await Body<RatePhotoRequest>(ctx))));
            app.MapPost("/api/tasks/ratePhoto/{photoId:long}/drawing", (HttpContext ctx) => Authed(ctx, async user =>
            {
                var file = await FileOf(ctx);
                return _store.AddDrawing(user, long.Parse((string)ctx.Request.RouteValues["photoId"], CultureInfo.InvariantCulture), file.Name, file.ContentType, file.Bytes, BaseUrl(ctx));
            }));
            app.MapPut("/api/tasks/revertingRatingPhoto", (HttpContext ctx) => Authed(ctx, user => _store.UndoRatePhoto(user, QInt(ctx, "photoId"))));

            app.MapGet("/api/tasks/productsDatabase/{commandId:int}", (HttpContext ctx) => Authed(ctx, user => _store.GetProducts(R(ctx, "commandId"))));
            app.MapGet("/api/tasks/productsList/{commandId:int}", (HttpContext ctx) => Authed(ctx, user => _store.GetProducts(R(ctx, "commandId"))));
            app.MapGet("/api/{path}", (HttpContext ctx) => Authed(ctx, user => _store.GetFile((string)ctx.Request.RouteValues["path"])));
        }

        private static void MapTrainingsAndWallet(WebApplication app)
        {
            app.MapGet("/api/elearning/getAllTrainings", (HttpContext ctx) => Authed(ctx, user => _store.GetAllTrainings(user)));
            app.MapGet("/api/elearning/getTrainingDetails/{trainingId:int}", (HttpContext ctx) => Authed(ctx, user => _store.GetTrainingDetails(user, R(ctx, "trainingId"), BaseUrl(ctx))));
            app.MapPost("/api/elearning/startTraining", (HttpContext ctx) => Authed(ctx, user => _store.StartTraining(user, QInt(ctx, "TrainingId"))));
            app.MapPost("/api/elearning/{trainingId:int}/commandsAnswers", (HttpContext ctx) => Authed(ctx, async user => _store.PostTrainingAnswer(user, R(ctx, "trainingId"), await Body<TrainingCommandResult>(ctx))));
            app.MapPost("/api/elearning/{trainingId:int}/markAsFinished", (HttpContext ctx) => Authed(ctx, user => _store.MarkTrainingAsFinished(user, R(ctx, "trainingId"))));
            app.MapPost("/api/elearning/{trainingId:int}/cancelTraining", (HttpContext ctx) => Authed(ctx, user => _store.CancelTraining(user, R(ctx, "trainingId"))));

            app.MapGet("/api/wallet/transactions", (HttpContext ctx) => Authed(ctx, user => _store.GetTransactions(user)));
            app.MapPost("/api/wallet/changeCurrency", (HttpContext ctx) => Authed(ctx, async user => _store.ChangeCurrency(user, await Body<NewCurrencyRequest>(ctx))));
            app.MapPost("/api/wallet/payout", (HttpContext ctx) => Authed(ctx, user => _store.Payout(user)));
        }

        /// <summary>
        /// The document routes of Elasticsearch 7 that NEST's index calls use. A body that is a
        /// search request (SensorsRepo sends its search through the index call) is answered as a
        /// search of that index, with hits.total as a number, as SensorsRepo reads it.
        /// </summary>
        private static void MapElasticsearch(WebApplication app)
        {
            // Every field of this answer is fixed, whereas Elasticsearch reports its own node
            // name, cluster name, cluster UUID and build.
            app.MapMethods("/", new[] { "GET", "HEAD" }, (HttpContext ctx) => Elastic(ctx, 200, new JObject
            {
                ["name"] = "lorvino-backend",
                ["cluster_name"] = "lorvino",
                ["cluster_uuid"] = "lorvino-stand-in",
                ["version"] = new JObject
                {
                    ["number"] = "7.17.5",
                    ["build_flavor"] = "default",
                    ["build_type"] = "docker",
                    ["lucene_version"] = "8.11.1",
                    ["minimum_wire_compatibility_version"] = "6.8.0",
                    ["minimum_index_compatibility_version"] = "6.0.0-beta1"
                },
                ["tagline"] = "You Know, for Search"
            }));
            app.MapMethods("/{index}/_doc/{id}", new[] { "PUT", "POST" }, (HttpContext ctx) => IndexRoute(ctx, (string)ctx.Request.RouteValues["id"]));
            app.MapPost("/{index}/_doc", (HttpContext ctx) => IndexRoute(ctx, null));
            // The primary term in this answer is always 1, whereas Elasticsearch reports the term
            // the document was written under.
            app.MapGet("/{index}/_doc/{id}", (HttpContext ctx) =>
            {
                var index = (string)ctx.Request.RouteValues["index"];
                var id = (string)ctx.Request.RouteValues["id"];
                var document = _store.GetDocument(index, id);
                return document == null
                    ? Elastic(ctx, 404, new JObject { ["_index"] = index, ["_type"] = "_doc", ["_id"] = id, ["found"] = false })
                    : Elastic(ctx, 200, new JObject
                    {
                        ["_index"] = index,
                        ["_type"] = "_doc",
                        ["_id"] = id,
                        ["_version"] = document.Version,
                        ["_seq_no"] = document.SeqNo,
                        ["_primary_term"] = 1,
                        ["found"] = true,
                        ["_source"] = document.Source
                    });
            });
            // Only the index and the body are read here: URL parameters such as q, size or from
            // are ignored, whereas Elasticsearch takes them into account.
            app.MapMethods("/{index}/_search", new[] { "GET", "POST" }, async (HttpContext ctx) =>
            {
                var body = await ElasticBody(ctx);
                await Elastic(ctx, 200, _store.Search((string)ctx.Request.RouteValues["index"], body ?? new JObject()));
            });
        }

        private static async Task IndexRoute(HttpContext ctx, string id)
        {
            var index = (string)ctx.Request.RouteValues["index"];
            JObject body;
            try
            {
                body = await ElasticBody(ctx);
            }
            catch (JsonException e)
            {
                // Elasticsearch's error object also carries a root_cause array; this one has only
                // type and reason.
                await Elastic(ctx, 400, new JObject { ["error"] = new JObject { ["type"] = "mapper_parsing_exception", ["reason"] = e.Message }, ["status"] = 400 });
                return;
            }

            if (body == null)
            {
                await Elastic(ctx, 400, new JObject { ["error"] = new JObject { ["type"] = "parse_exception", ["reason"] = "request body is required" }, ["status"] = 400 });
                return;
            }

            var searchKeys = new[] { "query", "sort", "size", "from", "_source", "aggs", "aggregations", "track_total_hits", "search_after", "post_filter" };
            // Elasticsearch would index such a body as a document. Here a non-empty body whose
            // every top-level key is a search key, such as {"query":{...},"size":10}, is answered
            // as a search of the index instead. An empty {} or a body with any other key, such as
            // {"query":1,"name":"x"}, is still indexed.
            if (body.Properties().Any() && body.Properties().All(p => searchKeys.Contains(p.Name)))
            {
                await Elastic(ctx, 200, _store.Search(index, body));
                return;
            }

            // A document posted without an ID gets a 32-digit hexadecimal GUID here, where
            // Elasticsearch generates a 20-character ID of its own.
            var documentId = id ?? Guid.NewGuid().ToString("N");
            var (result, document) = _store.IndexDocument(index, documentId, body);
            // The _shards figures (total 2, successful 1, failed 0) and _primary_term 1 are fixed
            // here, while Elasticsearch reports the shard copies actually written and the current
            // term. As in Elasticsearch, the status is 201 when the document was created and 200
            // when it replaced an existing one.
            await Elastic(ctx, result == "created" ? 201 : 200, new JObject
            {
                ["_index"] = index,
                ["_type"] = "_doc",
                ["_id"] = documentId,
                ["_version"] = document.Version,
                ["result"] = result,
                ["_shards"] = new JObject { ["total"] = 2, ["successful"] = 1, ["failed"] = 0 },
                ["_seq_no"] = document.SeqNo,
                ["_primary_term"] = 1
            });
        }

        private static async Task<JObject> ElasticBody(HttpContext ctx)
        {
            using var reader = new StreamReader(ctx.Request.Body);
            var text = await reader.ReadToEndAsync();
            return string.IsNullOrWhiteSpace(text) ? null : JObject.Parse(text);
        }

        private static async Task Elastic(HttpContext ctx, int status, JObject body)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.Headers["X-elastic-product"] = "Elasticsearch";
            ctx.Response.ContentType = "application/json; charset=UTF-8";
            if (!HttpMethods.IsHead(ctx.Request.Method))
            {
                await ctx.Response.WriteAsync(body.ToString(Formatting.None));
            }
        }

        // ------------------------------------------------------------------ plumbing

        private static Task Open(HttpContext ctx, Func<Reply> action)
        {
            return Run(ctx, null, () => Task.FromResult(action()));
        }

        private static Task Open(HttpContext ctx, Func<Task<Reply>> action)
        {
            return Run(ctx, null, action);
        }

        private static Task Authed(HttpContext ctx, Func<UserRecord, Reply> action)
        {
            return Authed(ctx, user => Task.FromResult(action(user)));
        }

        private static Task Authed(HttpContext ctx, Func<UserRecord, Task<Reply>> action)
        {
            var user = _store.Authenticate(ctx.Request.Headers.Authorization.ToString());
            if (user == null)
            {
                return Write(ctx, Reply.Fail(401, "unauthorized"));
            }

            return Run(ctx, user, () => action(user));
        }

        private static async Task Run(HttpContext ctx, UserRecord user, Func<Task<Reply>> action)
        {
            Reply reply;
            try
            {
                reply = await action();
            }
            catch (Exception e) when (e is JsonException || e is FormatException || e is InvalidDataException || e is OverflowException || e is ArgumentException)
            {
                reply = Reply.Fail(400, "bad request: " + e.Message);
            }

            await Write(ctx, reply);
        }

        private static async Task Write(HttpContext ctx, Reply reply)
        {
            ctx.Response.StatusCode = reply.Status;
            ctx.Response.ContentType = reply.ContentType;
            if (reply.Bytes != null)
            {
                await ctx.Response.Body.WriteAsync(reply.Bytes);
            }
            else if (reply.Text != null)
            {
                await ctx.Response.WriteAsync(reply.Text);
            }
            else
            {
                await ctx.Response.WriteAsync(JsonConvert.SerializeObject(reply.Body, WireContractResolver.Settings));
            }
        }

        private static async Task<JObject> JsonBody(HttpContext ctx)
        {
            using var reader = new StreamReader(ctx.Request.Body);
            var text = await reader.ReadToEndAsync();
            return string.IsNullOrWhiteSpace(text) ? new JObject() : JObject.Parse(text);
        }

        private static async Task<T> Body<T>(HttpContext ctx)
        {
            using var reader = new StreamReader(ctx.Request.Body);
            var text = await reader.ReadToEndAsync();
            return string.IsNullOrWhiteSpace(text) ? default : JsonConvert.DeserializeObject<T>(text);
        }

        private static async Task<(string Name, string ContentType, byte[] Bytes)> FileOf(HttpContext ctx)
        {
            if (!ctx.Request.HasFormContentType)
            {
                return (null, null, null);
            }

            var form = await ctx.Request.ReadFormAsync();
            var file = form.Files.GetFile("file") ?? form.Files.FirstOrDefault();
            if (file == null)
            {
                return (null, null, null);
            }

            using var stream = new MemoryStream();
            await file.CopyToAsync(stream);
            return (file.FileName, file.ContentType, stream.ToArray());
        }

        private static string BaseUrl(HttpContext ctx)
        {
            return $"{ctx.Request.Scheme}://{ctx.Request.Host}";
        }

        private static string Q(HttpContext ctx, string name)
        {
            return ctx.Request.Query.TryGetValue(name, out var value) ? value.ToString() : null;
        }

        private static int QInt(HttpContext ctx, string name, int fallback = 0)
        {
            var text = Q(ctx, name);
            if (string.IsNullOrEmpty(text))
            {
                return fallback;
            }

            return int.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        private static double? QDouble(HttpContext ctx, string name)
        {
            var text = Q(ctx, name);
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            return double.Parse(text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private static bool QBool(HttpContext ctx, string name)
        {
            var text = Q(ctx, name);
            return !string.IsNullOrEmpty(text) && bool.Parse(text);
        }

        private static int R(HttpContext ctx, string name)
        {
            return int.Parse((string)ctx.Request.RouteValues[name], CultureInfo.InvariantCulture);
        }
    }
}
