// Stand-in for LorviNo's back-end server: tasks, their steps and answers, uploaded files, photo
// ratings and trainings. A task is held by one user at a time: reserved, started, finished or
// given back; its steps are sent in the shapes of LorviNo.Networking's command models.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LorviNo.Core.Data.Models;
using LorviNo.Networking;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Requests.Rate;
using LorviNo.Networking.Models.Responses.Base;
using LorviNo.Networking.Models.Responses.Tasks;
using LorviNo.Networking.Models.Responses.Tasks.Command;
using LorviNo.Networking.Models.Responses.Tasks.History;

namespace LorviNo.Backend
{
    public partial class Store
    {
        // ------------------------------------------------------------------ task lists

        public Reply GetAvailableTasks(UserRecord user, double? latitude, double? longitude)
        {
            lock (_gate)
            {
                var tasks = _tasks
                    .Where(t => t.State == TaskPhase.Available || (t.HolderId == user.Id && t.State != TaskPhase.Finished))
                    .Select(t => ToLight(t, user, latitude, longitude))
                    .OrderBy(t => Distance(t, latitude, longitude))
                    .ToList();
                tasks.AddRange(_tasks
                    .Where(t => PhotosToRate(t).Any(f => CanRate(user, f) && !_ratings.ContainsKey(f.Id)))
                    .Select(t => ToRatePhotos(ToLight(t, user, latitude, longitude))));
                return Reply.Ok(ToTasksResponse(user, tasks));
            }
        }

        /// <summary>
        /// A task whose photos, sent by the agent's workers, wait for his rating is listed once more
        /// as an item of type RatePhotos under the task's id, in a section of its own.
        /// </summary>
        private static TaskModelLightResponse ToRatePhotos(TaskModelLightResponse task)
        {
            task.TaskType = TaskType.RatePhotos;
            task.Section = "Zdjęcia do oceny";
            task.SectionOrder = 9;
            task.RateInfoBarFormattingString = "{location_name}, {user_first_name} {user_last_name}, {date_hour_completed_task}";
            return task;
        }

        public Reply GetMyTasks(UserRecord user)
        {
            lock (_gate)
            {
                var tasks = _tasks
                    .Where(t => t.HolderId == user.Id && t.State != TaskPhase.Available)
                    .OrderByDescending(t => t.FinishedAt ?? t.StartedAt ?? t.ReservedAt)
                    .Select(t => ToLight(t, user, null, null, true))
                    .ToList();
                return Reply.Ok(ToTasksResponse(user, tasks));
            }
        }

        public Reply GetTask(UserRecord user, int id)
        {
            lock (_gate)
            {
                var task = _tasks.FirstOrDefault(t => t.Id == id);
                return task == null ? Reply.Fail(404, "task not found") : Reply.Ok(ToLight(task, user, null, null));
            }
        }

        /// <summary>
        /// The tasks of the caller's team that are not ready: held by the agent's workers (or by the
        /// worker himself) and not finished, or finished with photos that wait for a rating.
        /// </summary>
        public Reply GetAgentWorkerTasks(UserRecord user, int pageNumber, int pageSize)
        {
            lock (_gate)
            {
                var team = user.IsAgent ? _users.Where(u => u.AgentId == user.Id).Select(u => u.Id).ToHashSet() : new HashSet<int> { user.Id };
                var items = _tasks
                    .Where(t => t.HolderId.HasValue && team.Contains(t.HolderId.Value))
                    .Where(t => t.State == TaskPhase.Reserved || t.State == TaskPhase.Started
                                || (t.State == TaskPhase.Finished && PhotosToRate(t).Any(f => !_ratings.ContainsKey(f.Id))))
                    .OrderBy(t => t.ExpirationDate)
                    .Select(t => new AgentWorkerTaskResponse
                    {
                        Id = t.Id,
                        Title = t.Name,
                        TaskType = t.TaskType,
                        ExpirationDate = t.ExpirationDate,
                        FinishedDate = t.FinishedAt ?? DateTimeOffset.MinValue,
                        CommandsCount = AnswerableSteps(t.Steps).Count()
                    })
                    .ToList();
                var size = pageSize <= 0 ? 20 : pageSize;
                return Reply.Ok(new PageResponse<AgentWorkerTaskResponse>
                {
                    PageNumber = pageNumber,
                    PageSize = size,
                    TotalCount = items.Count,
                    Items = items.Skip(Math.Max(pageNumber, 0) * size).Take(size).ToList()
                });
            }
        }

        public Reply GetRecentTasks(UserRecord user)
        {
            lock (_gate)
            {
                var team = TeamOf(user);
                return Reply.Ok(_history
                    .Where(h => team.Contains(h.UserId))
                    .OrderByDescending(h => h.CompletedDate, StringComparer.Ordinal)
                    .Select(h => new RecentTaskResponse
                    {
                        TaskName = h.TaskName,
                        CompetitorId = h.CompetitorId,
                        Address = h.Address,
                        CompletedDate = h.CompletedDate,
                        TaskType = h.Type
                    })
                    .ToList());
            }
        }

        public Reply GetFuelPricesHistory(UserRecord user)
        {
            lock (_gate)
            {
                return Reply.Ok(_fuelHistory
                    .Where(f => f.UserId == user.Id)
                    .OrderByDescending(f => f.Date)
                    .Select(f =>
                    {
                        var task = _tasks.FirstOrDefault(t => t.Locations.Any(l => l.Id == f.LocationId));
                        var location = task?.Locations.First(l => l.Id == f.LocationId);
                        return new TaskFuelHistoryResponse
                        {
                            Id = f.Id,
                            LocationGroupId = task?.LocationGroupId ?? 0,
                            ExpirationDate = f.Date,
                            TaskTime = f.TaskTime,
                            Description = f.Description,
                            Name = f.Name,
                            FuelItems = f.FuelItems,
                            Location = location == null ? null : new FuelLocationResponse
                            {
                                Id = location.Id,
                                Name = location.Name,
                                Address = location.Address,
                                LocationGroupId = task.LocationGroupId,
                                LocationGroupName = location.LocationGroupName,
                                Lat = (long)location.Lat,
                                Lng = (long)location.Lng,
                                Radius = (long)location.Radius,
                                AssignedAgents = new List<long> { f.UserId }
                            }
                        };
                    })
                    .ToList());
            }
        }

        // ------------------------------------------------------------------ a task's steps

        public Reply GetTaskDetails(UserRecord user, int taskId, int locationId, string baseUrl)
        {
            lock (_gate)
            {
                var task = _tasks.FirstOrDefault(t => t.Id == taskId);
                if (task == null)
                {
                    return Reply.Fail(404, "task not found");
                }

                if (task.HolderId.HasValue && task.HolderId != user.Id && !TeamOf(user).Contains(task.HolderId.Value))
                {
                    return Reply.Fail(403, "task taken by another agent");
                }

                if (locationId != 0 && task.Locations.All(l => l.Id != locationId))
                {
                    return Reply.Fail(400, "location is not one of the task's");
                }

                var location = locationId != 0 ? locationId : task.LocationId ?? task.Locations.First().Id;
                var given = task.HolderId.HasValue ? task.Given : new Dictionary<string, AnswerItem>();
                return Reply.Ok(WireContractResolver.ToWire(task.Steps.Select(s => ToResponse(s, task.Id, location, task.LocationGroupId, given, task.Steps.Count, baseUrl)).ToList()));
            }
        }

        public Reply GetTaskCommandFormTemplate(int id, string baseUrl)
        {
            lock (_gate)
            {
                foreach (var task in _tasks)
                {
                    var step = FindStep(task.Steps, id);
                    if (step != null && step.Type == CommandType.Form)
                    {
                        return Reply.Ok(WireContractResolver.ToWire(ToResponse(step, task.Id, task.Locations.First().Id, task.LocationGroupId, new Dictionary<string, AnswerItem>(), task.Steps.Count, baseUrl)));
                    }
                }

                return Reply.Fail(404, "form template not found");
            }
        }

        public Reply ReserveTask(UserRecord user, int taskId, int locationId)
        {
            lock (_gate)
            {
                var (task, error) = TaskToTake(user, taskId, locationId);
                if (error != null)
                {
                    return error;
                }

                if (task.State != TaskPhase.Available)
                {
                    return Reply.Fail(400, task.HolderId == user.Id ? "task already taken by you" : "task taken by another agent");
                }

                task.State = TaskPhase.Reserved;
                task.HolderId = user.Id;
                task.LocationId = locationId != 0 ? locationId : task.Locations.First().Id;
                task.ReservedAt = DateTimeOffset.Now;
                return Reply.Ok();
            }
        }

        public Reply CancelReservation(UserRecord user, int taskId)
        {
            lock (_gate)
            {
                var task = _tasks.FirstOrDefault(t => t.Id == taskId);
                if (task == null)
                {
                    return Reply.Fail(404, "task not found");
                }

                if (task.State != TaskPhase.Reserved || task.HolderId != user.Id)
                {
                    return Reply.Fail(400, "task is not reserved by you");
                }

                Release(task);
                return Reply.Ok();
            }
        }

        public Reply StartTask(UserRecord user, int agentId, int taskId, int locationId)
        {
            lock (_gate)
            {
                if (agentId != 0 && agentId != user.Id)
                {
                    return Reply.Fail(403, "a task can be started only for yourself");
                }

                var (task, error) = TaskToTake(user, taskId, locationId);
                if (error != null)
                {
                    return error;
                }

                var reservedByUser = task.State == TaskPhase.Reserved && task.HolderId == user.Id;
                if (task.State != TaskPhase.Available && !reservedByUser)
                {
                    return Reply.Fail(400, task.HolderId == user.Id ? "task already started" : "task taken by another agent");
                }

                task.State = TaskPhase.Started;
                task.HolderId = user.Id;
                task.LocationId = locationId != 0 ? locationId : task.LocationId ?? task.Locations.First().Id;
                task.StartedAt = DateTimeOffset.Now;
                return Reply.Ok();
            }
        }

        public Reply CancelTask(UserRecord user, int taskId)
        {
            lock (_gate)
            {
                var task = _tasks.FirstOrDefault(t => t.Id == taskId);
                if (task == null)
                {
                    return Reply.Fail(404, "task not found");
                }

                if (task.State != TaskPhase.Started || task.HolderId != user.Id)
                {
                    return Reply.Fail(400, "task is not started by you");
                }

                Release(task);
                return Reply.Ok();
            }
        }

        public Reply PostAnswer(UserRecord user, int taskId, TaskCommandResult result)
        {
            lock (_gate)
            {
                var (task, error) = StartedTask(user, taskId);
                if (error != null)
                {
                    return error;
                }

                if (result?.Answers == null || result.Answers.Count == 0)
                {
                    return Reply.Fail(400, "no answers");
                }

                var unknown = result.Answers.Where(a => FindStep(task.Steps, a.CommandId) == null).Select(a => a.CommandId).ToList();
                if (unknown.Count > 0)
                {
                    return Reply.Fail(400, "unknown steps: " + string.Join(", ", unknown));
                }

                foreach (var answer in result.Answers)
                {
                    var step = FindStep(task.Steps, answer.CommandId);
                    if (answer.ExecutionForbidden && !step.CanBeForbidden)
                    {
                        return Reply.Fail(400, $"step {step.Id} cannot be marked as forbidden");
                    }
                }

                foreach (var answer in result.Answers)
                {
                    answer.TaskId = task.Id;
                    task.Given[AnswerKey(answer.CommandId, answer.DuplicateSetId)] = answer;
                }

                return Reply.Ok();
            }
        }

        /// <summary>
        /// Finishing needs every required step on the path (or of the task, when no path is sent)
        /// answered; it credits the cash reward to the wallet, adds the experience points, and keeps
        /// the fuel prices of an answered RTR step in the fuel price history.
        /// </summary>
        public Reply MarkAsFinished(UserRecord user, int taskId, List<int> currentPath)
        {
            lock (_gate)
            {
                var (task, error) = StartedTask(user, taskId);
                if (error != null)
                {
                    return error;
                }

                var path = currentPath != null && currentPath.Count > 0
                    ? task.Steps.Where(s => currentPath.Contains(s.Id)).ToList()
                    : task.Steps;
                var missing = path.Where(s => s.IsRequired && !IsAnswered(task, s)).Select(s => s.Id).ToList();
                if (missing.Count > 0)
                {
                    return Reply.Fail(400, "required steps without an answer: " + string.Join(", ", missing));
                }

                task.State = TaskPhase.Finished;
                task.FinishedAt = DateTimeOffset.Now;
                Credit(user, task.CashReward, "Zadanie: " + task.Name);
                user.ExperiencePoints += task.ExpReward;

                var location = task.Locations.FirstOrDefault(l => l.Id == task.LocationId) ?? task.Locations.First();
                _history.Add(new HistoryEntry
                {
                    UserId = user.Id,
                    TaskName = task.Name,
                    CompetitorId = location.Id.ToString(CultureInfo.InvariantCulture),
                    Address = location.Address,
                    CompletedDate = task.FinishedAt.Value.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture),
                    Type = task.TaskType
                });
                AddFuelHistory(user, task, location);
                return Reply.Ok();
            }
        }

        public Reply GetPromoCode(UserRecord user, int taskId, int commandId)
        {
            lock (_gate)
            {
                var task = _tasks.FirstOrDefault(t => t.Id == taskId);
                if (task == null)
                {
                    return Reply.Fail(404, "task not found");
                }

                if (task.HolderId != user.Id || task.State == TaskPhase.Available)
                {
                    return Reply.Fail(400, "task is not yours");
                }

                var step = FindStep(task.Steps, commandId);
                if (step == null || step.Type != CommandType.Code)
                {
                    return Reply.Fail(404, "no code step");
                }

                if (!task.PromoCodes.TryGetValue(commandId, out var code))
                {
                    code = $"LV-{task.Id}-{RandomDigits(6)}";
                    task.PromoCodes[commandId] = code;
                }

                return Reply.Plain(code);
            }
        }

        public Reply GetItemsForItemsList(int commandId, string property)
        {
            lock (_gate)
            {
                var list = _itemLists.FirstOrDefault(l => l.CommandId == commandId);
                if (list == null)
                {
                    return Reply.Fail(404, "no items for this step");
                }

                var source = string.Equals(property, "PathToSourceCsv", StringComparison.OrdinalIgnoreCase);
                return Reply.Ok(source ? list.SourceItems ?? new List<ItemListItemResponse>() : list.Items ?? new List<ItemListItemResponse>());
            }
        }

        /// <summary>
        /// The products of an EAN step as the app parses them: a CSV with the columns ProductName and Ean.
        /// </summary>
        public Reply GetProducts(int commandId)
        {
            lock (_gate)
            {
                var list = _productLists.FirstOrDefault(l => l.CommandId == commandId);
                if (list == null)
                {
                    return Reply.Fail(404, "no product database for this step");
                }

                var csv = new StringBuilder("ProductName;Ean\n");
                foreach (var product in list.Products)
                {
                    csv.Append('"').Append(product.Name.Replace("\"", "'")).Append("\";").Append(product.Ean).Append('\n');
                }

                return Reply.File(Encoding.UTF8.GetBytes(csv.ToString()), "text/csv; charset=utf-8");
            }
        }

        // ------------------------------------------------------------------ files

        public Reply AddFile(UserRecord user, int taskId, int locationId, int commandId, string fileName, string contentType, byte[] bytes, string baseUrl)
        {
            lock (_gate)
            {
                var (task, error) = StartedTask(user, taskId);
                if (error != null)
                {
                    return error;
                }

                if (FindStep(task.Steps, commandId) == null)
                {
                    return Reply.Fail(400, "unknown step");
                }

                if (bytes == null || bytes.Length == 0)
                {
                    return Reply.Fail(400, "file required");
                }

                var file = StoreFile(user, fileName, contentType, bytes, "task", task.Id, commandId, locationId == 0 ? task.LocationId : locationId);
                return Reply.Ok(new MediaResponse { IsTimeoutError = false, FileName = file.Name, Url = FileUrl(baseUrl, file) });
            }
        }

        /// <summary>
        /// Keeps the photo of an RTR step for recognition; recognition itself is not done here, so
        /// its check later answers Error and the app goes on with prices typed by hand.
        /// </summary>
        public Reply VerifyRtr(UserRecord user, int taskId, int locationId, int commandId, string fileName, string contentType, byte[] bytes)
        {
            lock (_gate)
            {
                var (task, error) = StartedTask(user, taskId);
                if (error != null)
                {
                    return error;
                }

                var step = FindStep(task.Steps, commandId);
                if (step == null || step.Type != CommandType.RTR)
                {
                    return Reply.Fail(400, "not an RTR step");
                }

                if (bytes == null || bytes.Length == 0)
                {
                    return Reply.Fail(400, "file required");
                }

                var file = StoreFile(user, fileName, contentType, bytes, "rtr", task.Id, commandId, locationId == 0 ? task.LocationId : locationId);
                return Reply.Ok(new { fileName = file.Name });
            }
        }

        public Reply VerifyCtaRecognition(UserRecord user, string fileName)
        {
            lock (_gate)
            {
                var file = _files.FirstOrDefault(f => f.Kind == "rtr" && f.OwnerId == user.Id && (f.Name == fileName || OriginalName(f) == fileName));
                if (file == null)
                {
                    return Reply.Fail(404, "no such photo");
                }

                return Reply.Ok(new CtaVerificationResponse { FileName = fileName, Prices = new List<float>(), Status = CtaVerificationStatus.Error });
            }
        }

        public Reply GetPhotoUrl(UserRecord user, int taskId, int commandId, int photoId)
        {
            lock (_gate)
            {
                var file = _files.FirstOrDefault(f => f.Id == photoId && f.TaskId == taskId && f.CommandId == commandId);
                if (file == null || !TeamOf(user).Contains(file.OwnerId))
                {
                    return Reply.Fail(404, "photo not found");
                }

                return Reply.Ok(new PhotoApi
                {
                    FileContents = Convert.ToBase64String(file.Bytes),
                    ContentType = file.ContentType,
                    FileDownloadName = file.Name,
                    LastModified = file.Date
                });
            }
        }

        public Reply GetFile(string path)
        {
            lock (_gate)
            {
                var name = Uri.UnescapeDataString(path ?? string.Empty);
                var slash = name.LastIndexOf('/');
                if (slash >= 0)
                {
                    name = name.Substring(slash + 1);
                }

                var query = name.IndexOf('?');
                if (query >= 0)
                {
                    name = name.Substring(0, query);
                }

                var file = _files.FirstOrDefault(f => f.Name == name);
                return file == null ? Reply.Fail(404, "file not found") : Reply.File(file.Bytes, file.ContentType);
            }
        }

        /// <summary>
        /// A photo of the profile (type 0), of the ID card (1, 2) or the signature (3); its URL is
        /// kept in the profile.
        /// </summary>
        public Reply AddPhoto(UserRecord user, int type, string fileName, string contentType, byte[] bytes, string baseUrl)
        {
            lock (_gate)
            {
                if (type < 0 || type > 3)
                {
                    return Reply.Fail(400, "photoType unknown");
                }

                if (bytes == null || bytes.Length == 0)
                {
                    return Reply.Fail(400, "file required");
                }

                var file = StoreFile(user, fileName, contentType, bytes, "profile", null, null, null);
                var url = FileUrl(baseUrl, file);
                switch (type)
                {
                    case 0:
                        user.ProfileUrl = url;
                        break;
                    case 1:
                        user.IdCardFrontUrl = url;
                        break;
                    case 2:
                        user.IdCardBackUrl = url;
                        break;
                    default:
                        user.SignatureUrl = url;
                        break;
                }

                return Reply.Ok(new UrlResponse { Url = url });
            }
        }

        private FileRecord StoreFile(UserRecord user, string fileName, string contentType, byte[] bytes, string kind, int? taskId, int? commandId, int? locationId)
        {
            var id = _files.Count == 0 ? 1 : _files.Max(f => f.Id) + 1;
            var safeName = new string((string.IsNullOrWhiteSpace(fileName) ? "file" : System.IO.Path.GetFileName(fileName))
                .Select(c => char.IsLetterOrDigit(c) || c == '.' || c == '-' || c == '_' ? c : '_').ToArray());
            var file = new FileRecord
            {
                Id = id,
                Name = $"{id}-{safeName}",
                ContentType = string.IsNullOrWhiteSpace(contentType) ? GuessContentType(safeName) : contentType,
                OwnerId = user.Id,
                TaskId = taskId,
                CommandId = commandId,
                LocationId = locationId,
                Kind = kind,
                Date = DateTimeOffset.Now,
                Bytes = bytes
            };
            _files.Add(file);
            return file;
        }

        private static string FileUrl(string baseUrl, FileRecord file)
        {
            return $"{baseUrl}/api/{Uri.EscapeDataString(file.Name)}";
        }

        private static string OriginalName(FileRecord file)
        {
            var dash = file.Name.IndexOf('-');
            return dash >= 0 ? file.Name.Substring(dash + 1) : file.Name;
        }

        private static string GuessContentType(string name)
        {
            switch (System.IO.Path.GetExtension(name).ToLowerInvariant())
            {
                case ".png":
                    return "image/png";
                case ".jpg":
                case ".jpeg":
                    return "image/jpeg";
                case ".mp4":
                    return "video/mp4";
                case ".m4a":
                case ".aac":
                    return "audio/aac";
                case ".mp3":
                    return "audio/mpeg";
                default:
                    return "application/octet-stream";
            }
        }

        // ------------------------------------------------------------------ photo ratings

        /// <summary>
        /// An agent rates the photos that his workers sent for steps marked toBeRating.
        /// </summary>
        public Reply GetPhotosToRate(UserRecord user, long taskId, string baseUrl)
        {
            lock (_gate)
            {
                var task = _tasks.FirstOrDefault(t => t.Id == taskId);
                if (task == null)
                {
                    return Reply.Fail(404, "task not found");
                }

                var photos = PhotosToRate(task)
                    .Where(f => CanRate(user, f) && !_ratings.ContainsKey(f.Id))
                    .Select(f =>
                    {
                        var owner = _users.FirstOrDefault(u => u.Id == f.OwnerId);
                        var location = task.Locations.FirstOrDefault(l => l.Id == f.LocationId) ?? task.Locations.First();
                        return new RatePhotoResponse
                        {
                            PhotoID = f.Id,
                            PhotoUrl = FileUrl(baseUrl, f),
                            AgentLogin = owner?.Login,
                            AgentFirstName = owner?.FirstName,
                            AgentLastName = owner?.LastName,
                            LocationName = location.Name,
                            LocationAddress = location.Address,
                            TaskID = task.Id,
                            TaskName = task.Name,
                            CommandTitle = FindStep(task.Steps, f.CommandId ?? 0)?.Name,
                            PhotoDate = f.Date
                        };
                    })
                    .ToList();
                return Reply.Ok(photos);
            }
        }

        public Reply RatePhoto(UserRecord user, RatePhotoRequest request)
        {
            lock (_gate)
            {
                var file = request == null ? null : _files.FirstOrDefault(f => f.Id == request.AnswerID);
                if (file == null || !CanRate(user, file))
                {
                    return Reply.Fail(404, "photo not found");
                }

                if (_ratings.ContainsKey(file.Id))
                {
                    return Reply.Fail(400, "photo already rated");
                }

                if (!request.IsAccepted && string.IsNullOrWhiteSpace(request.Comment))
                {
                    return Reply.Fail(400, "a rejected photo needs a comment");
                }

                _ratings[file.Id] = new RatingRecord { RaterId = user.Id, IsAccepted = request.IsAccepted, Comment = request.Comment, WillUploadImage = request.WillUploadImage };
                return Reply.Ok();
            }
        }

        public Reply AddDrawing(UserRecord user, long photoId, string fileName, string contentType, byte[] bytes, string baseUrl)
        {
            lock (_gate)
            {
                if (!_ratings.TryGetValue(photoId, out var rating) || rating.RaterId != user.Id)
                {
                    return Reply.Fail(404, "photo not rated by you");
                }

                if (bytes == null || bytes.Length == 0)
                {
                    return Reply.Fail(400, "file required");
                }

                var photo = _files.First(f => f.Id == photoId);
                var file = StoreFile(user, fileName, contentType, bytes, "drawing", photo.TaskId, photo.CommandId, photo.LocationId);
                rating.DrawingFileId = file.Id;
                return Reply.Ok(new MediaResponse { IsTimeoutError = false, FileName = file.Name, Url = FileUrl(baseUrl, file) });
            }
        }

        public Reply UndoRatePhoto(UserRecord user, long photoId)
        {
            lock (_gate)
            {
                if (!_ratings.TryGetValue(photoId, out var rating) || rating.RaterId != user.Id)
                {
                    return Reply.Fail(404, "photo not rated by you");
                }

                _ratings.Remove(photoId);
                return Reply.Ok();
            }
        }

        private IEnumerable<FileRecord> PhotosToRate(TaskRecord task)
        {
            return _files.Where(f => f.Kind == "task" && f.TaskId == task.Id && f.CommandId.HasValue
                                     && FindStep(task.Steps, f.CommandId.Value) is StepRecord step
                                     && step.Type == CommandType.Photo
                                     && step.Data?["toBeRating"]?.Value<bool>() == true);
        }

        private bool CanRate(UserRecord user, FileRecord file)
        {
            var owner = _users.FirstOrDefault(u => u.Id == file.OwnerId);
            return user.IsAgent && owner != null && owner.Id != user.Id && owner.AgentId == user.Id;
        }

        // ------------------------------------------------------------------ trainings

        public Reply GetAllTrainings(UserRecord user)
        {
            lock (_gate)
            {
                return Reply.Ok(_trainings.Select(t => new TaskModelLightResponse
                {
                    BackendId = t.Id,
                    Name = t.Name,
                    Description = t.Description,
                    TaskTime = t.TaskTime,
                    ExpReward = t.ExpReward,
                    CashReward = t.CashReward,
                    TrainingLevel = t.TrainingLevel,
                    TaskType = TaskType.Training,
                    TaskState = ProgressOf(user, t).State,
                    TaskLocationState = ProgressOf(user, t).State,
                    CommandsCount = AnswerableSteps(t.Steps).Count(),
                    LocationResponse = new List<LocationResponse>(),
                    RequiredTrainings = new List<int>(),
                    Cycles = new List<TaskCycleResponse>(),
                    DynamicValues = new List<DynamicValuesResponse>(),
                    AgentDynamicValues = new List<DynamicValuesResponse>()
                }).ToList());
            }
        }

        public Reply GetTrainingDetails(UserRecord user, int trainingId, string baseUrl)
        {
            lock (_gate)
            {
                var training = _trainings.FirstOrDefault(t => t.Id == trainingId);
                if (training == null)
                {
                    return Reply.Fail(400, "training not found");
                }

                var progress = ProgressOf(user, training);
                return Reply.Ok(WireContractResolver.ToWire(training.Steps.Select(s => ToResponse(s, training.Id, 0, 0, progress.Given, training.Steps.Count, baseUrl)).ToList()));
            }
        }

        public Reply StartTraining(UserRecord user, int trainingId)
        {
            lock (_gate)
            {
                var training = _trainings.FirstOrDefault(t => t.Id == trainingId);
                if (training == null)
                {
                    return Reply.Fail(400, "training not found");
                }

                var progress = ProgressOf(user, training);
                if (progress.State == TaskState.Active)
                {
                    return Reply.Fail(400, "training already started");
                }

                progress.State = TaskState.Active;
                progress.PassedTests.Clear();
                progress.Given.Clear();
                return Reply.Ok();
            }
        }

        /// <summary>
        /// A test answer is "questionId:indexes", the zero-based indexes of the chosen answers
        /// joined by commas; any wrong question answers 474, the app's code for a failed test.
        /// </summary>
        public Reply PostTrainingAnswer(UserRecord user, int trainingId, TrainingCommandResult result)
        {
            lock (_gate)
            {
                var training = _trainings.FirstOrDefault(t => t.Id == trainingId);
                if (training == null)
                {
                    return Reply.Fail(400, "training not found");
                }

                var progress = ProgressOf(user, training);
                if (progress.State != TaskState.Active)
                {
                    return Reply.Fail(400, "training not started");
                }

                if (result?.Answers == null || result.Answers.Count == 0)
                {
                    return Reply.Fail(400, "no answers");
                }

                var wrong = false;
                var answeredTests = new HashSet<int>();
                var answeredQuestions = new Dictionary<int, HashSet<int>>();
                foreach (var answer in result.Answers)
                {
                    var step = FindStep(training.Steps, answer.CommandId);
                    if (step == null)
                    {
                        return Reply.Fail(400, $"unknown step {answer.CommandId}");
                    }

                    progress.Given[AnswerKey(answer.CommandId, answer.DuplicateSetId)] = answer;
                    if (step.Type != CommandType.KnowledgeTest)
                    {
                        continue;
                    }

                    var parts = (answer.Answer ?? string.Empty).Split(':');
                    var test = step.Data.ToObject<ApiTrainingKnowledgeTest>();
                    var question = parts.Length == 2 && int.TryParse(parts[0], out var questionId)
                        ? test.Questions.FirstOrDefault(q => q.QuestionId == questionId)
                        : null;
                    if (question == null)
                    {
                        return Reply.Fail(400, $"answer of step {step.Id} names no question of it");
                    }

                    var chosen = parts[1].Split(',', StringSplitOptions.RemoveEmptyEntries)
                        .Select(p => int.TryParse(p.Trim(), out var index) ? index : -1)
                        .ToHashSet();
                    var answers = new[] { question.Answer1, question.Answer2, question.Answer3, question.Answer4, question.Answer5 };
                    var correct = Enumerable.Range(0, answers.Length).Where(i => answers[i]?.IsCorrect == true).ToHashSet();
                    wrong |= !chosen.SetEquals(correct);
                    answeredTests.Add(step.Id);
                    if (!answeredQuestions.TryGetValue(step.Id, out var questions))
                    {
                        questions = new HashSet<int>();
                        answeredQuestions[step.Id] = questions;
                    }

                    questions.Add(question.QuestionId);
                }

                if (wrong)
                {
                    return Reply.Fail(474, "wrong answers");
                }

                foreach (var testId in answeredTests)
                {
                    var test = FindStep(training.Steps, testId).Data.ToObject<ApiTrainingKnowledgeTest>();
                    if (test.Questions.All(q => answeredQuestions[testId].Contains(q.QuestionId)))
                    {
                        progress.PassedTests.Add(testId);
                    }
                }

                return Reply.Ok();
            }
        }

        public Reply MarkTrainingAsFinished(UserRecord user, int trainingId)
        {
            lock (_gate)
            {
                var training = _trainings.FirstOrDefault(t => t.Id == trainingId);
                if (training == null)
                {
                    return Reply.Fail(400, "training not found");
                }

                var progress = ProgressOf(user, training);
                if (progress.State != TaskState.Active)
                {
                    return Reply.Fail(400, "training not started");
                }

                var tests = training.Steps.Where(s => s.Type == CommandType.KnowledgeTest).Select(s => s.Id).ToList();
                if (tests.Any(t => !progress.PassedTests.Contains(t)))
                {
                    return Reply.Fail(400, "the test is not passed yet");
                }

                progress.State = TaskState.Completed;
                user.ExperiencePoints += training.ExpReward;
                Credit(user, training.CashReward, "Szkolenie: " + training.Name);
                return Reply.Ok();
            }
        }

        public Reply CancelTraining(UserRecord user, int trainingId)
        {
            lock (_gate)
            {
                var training = _trainings.FirstOrDefault(t => t.Id == trainingId);
                if (training == null)
                {
                    return Reply.Fail(400, "training not found");
                }

                var progress = ProgressOf(user, training);
                if (progress.State != TaskState.Active)
                {
                    return Reply.Fail(400, "training not started");
                }

                progress.State = TaskState.Available;
                progress.PassedTests.Clear();
                progress.Given.Clear();
                return Reply.Ok();
            }
        }

        private TrainingProgress ProgressOf(UserRecord user, TrainingRecord training)
        {
            if (!_trainingProgress.TryGetValue((user.Id, training.Id), out var progress))
            {
                progress = new TrainingProgress();
                _trainingProgress[(user.Id, training.Id)] = progress;
            }

            return progress;
        }

        private bool HasTraining(UserRecord user, int trainingId)
        {
            return _trainingProgress.TryGetValue((user.Id, trainingId), out var progress) && progress.State == TaskState.Completed;
        }

        // ------------------------------------------------------------------ building the answers

        private TasksResponse ToTasksResponse(UserRecord user, List<TaskModelLightResponse> tasks)
        {
            return new TasksResponse
            {
                Tasks = tasks,
                HasNewChatMessage = HasNewChatMessage(user),
                UserHasVacation = user.HasVacation,
                NotificationChannel = user.Channel,
                NotificationChannelVisibility = NotificationChannelVisibility.All,
                EndQuarantineDate = null
            };
        }

        /// <summary>
        /// The task as one user sees it. Its locations carry the states that the task screen's
        /// button acts on: ReservationAvailable (reserve), NowPossible (reserved: start), CanResume
        /// (started), TrainingNeeded, Occupied (held by someone else) and Finished. The command
        /// center's list of held tasks (held) reads Accepted (reserved) and InProgress (started)
        /// instead, as TaskModelLight.GetState and its rows' buttons do.
        /// </summary>
        private TaskModelLightResponse ToLight(TaskRecord task, UserRecord user, double? latitude, double? longitude, bool held = false)
        {
            var needsTraining = task.RequiredTrainings.Any(id => !HasTraining(user, id));
            var mine = task.HolderId == user.Id;
            TaskState LocationState(LocationRecord location)
            {
                if (task.State == TaskPhase.Available)
                {
                    return needsTraining ? TaskState.TrainingNeeded : TaskState.ReservationAvailable;
                }

                if (!mine)
                {
                    return task.State == TaskPhase.Finished ? TaskState.Closed : TaskState.Occupied;
                }

                if (task.State == TaskPhase.Finished)
                {
                    return location.Id == task.LocationId ? TaskState.Finished : TaskState.Closed;
                }

                if (location.Id != task.LocationId)
                {
                    return TaskState.Occupied;
                }

                if (held)
                {
                    return task.State == TaskPhase.Reserved ? TaskState.Accepted : TaskState.InProgress;
                }

                return task.State == TaskPhase.Reserved ? TaskState.NowPossible : TaskState.CanResume;
            }

            var taskState = task.State switch
            {
                TaskPhase.Available => needsTraining ? TaskState.TrainingNeeded : TaskState.Available,
                TaskPhase.Reserved => mine ? TaskState.Accepted : TaskState.Occupied,
                TaskPhase.Started => mine ? TaskState.InProgress : TaskState.Occupied,
                _ => mine ? TaskState.Finished : TaskState.Closed
            };

            var closest = latitude.HasValue && longitude.HasValue
                ? task.Locations.OrderBy(l => DistanceInMeters(latitude.Value, longitude.Value, (double)l.Lat, (double)l.Lng)).First()
                : task.Locations.First();
            var shown = task.Locations.FirstOrDefault(l => mine && l.Id == task.LocationId) ?? closest;
            return new TaskModelLightResponse
            {
                BackendId = task.Id,
                LocationResponse = task.Locations.Select(l => new LocationResponse
                {
                    BackendId = l.Id,
                    Radius = l.Radius,
                    Name = l.Name,
                    LocationGroupName = l.LocationGroupName,
                    Address = l.Address,
                    Latitude = l.Lat,
                    Longitude = l.Lng,
                    TaskLocationState = LocationState(l)
                }).ToList(),
                RequiredTrainings = task.RequiredTrainings.ToList(),
                TaskLocationState = LocationState(shown),
                CashReward = task.CashReward,
                ExpReward = task.ExpReward,
                Name = task.Name,
                Description = task.Description,
                ShopAvatarUrl = task.ShopAvatarUrl,
                ExpirationDate = task.ExpirationDate,
                ReservationDate = mine && task.State == TaskPhase.Reserved ? task.ReservedAt : null,
                TaskTime = task.TaskTime,
                TaskType = task.TaskType,
                TaskState = taskState,
                Section = task.Section,
                SectionOrder = task.SectionOrder,
                LocationGroupId = task.LocationGroupId,
                CommandsCount = AnswerableSteps(task.Steps).Count(),
                TrainingLevel = 0,
                StartedLocationId = mine && task.State == TaskPhase.Started ? task.LocationId : null,
                IsCyclical = false,
                ClosestLocationId = closest.Id,
                IsTaskForToday = task.ExpirationDate.Date == DateTimeOffset.Now.Date,
                Cycles = new List<TaskCycleResponse>(),
                DynamicValues = new List<DynamicValuesResponse>(),
                AgentDynamicValues = new List<DynamicValuesResponse>(),
                MandatoryCommandsOrder = task.MandatoryCommandsOrder
            };
        }

        /// <summary>
        /// A step in the shape that TaskCommandsConverter reads, its data in the ApiTaskCommand
        /// subtype that ApiTaskCommandTypeAttribute maps to its type, with the holder's answer.
        /// </summary>
        private TaskCommandResponse ToResponse(StepRecord step, int taskId, int locationId, int locationGroupId, IDictionary<string, AnswerItem> given, int commandsCount, string baseUrl)
        {
            var json = (JObject)(step.Data?.DeepClone() ?? new JObject());
            json["id"] = step.Id;
            json["name"] = step.Name;
            json["description"] = step.Description;
            var data = (ApiTaskCommand)json.ToObject(TaskApiType.GetType(step.Type));

            given.TryGetValue(AnswerKey(step.Id, null), out var answer);
            var files = _files.Where(f => f.Kind == "task" && f.TaskId == taskId && f.CommandId == step.Id).ToList();
            var done = answer != null || files.Count > 0;
            data.Answer = answer?.Answer;
            if (data is ApiTaskCommandOpenAnswer openAnswer)
            {
                openAnswer.Answer = answer?.Answer;
            }

            data.IsCompleted = done;
            data.IsUploaded = done;
            data.LastEditDate = _loadedAt;
            data.CommentField = answer?.AdditionalComment;
            if (data is ApiTaskCommandFile fileData)
            {
                fileData.Files = files.Select(f => new ApiFile
                {
                    FileName = f.Name,
                    FileUrl = FileUrl(baseUrl, f),
                    Type = (int)step.Type,
                    IsUploaded = true
                }).ToList();
            }

            if (data is ApiTaskSubprocessCommand subprocess)
            {
                subprocess.SubprocessCommands = (step.SubSteps ?? new List<StepRecord>())
                    .Select(s => ToResponse(s, taskId, locationId, locationGroupId, given, commandsCount, baseUrl))
                    .ToList();
            }

            return new TaskCommandResponse
            {
                LastEditDate = _loadedAt,
                CommandId = step.Id,
                TaskId = taskId,
                Answer = answer?.Answer,
                HasAdditionalComment = step.HasAdditionalComment,
                AdditionalComment = answer?.AdditionalComment,
                CommandGroupId = null,
                Data = data,
                NextCommandRelation = step.Next.HasValue
                    ? new List<NextCommandRelation> { new NextCommandRelation { NextCommandId = step.Next } }
                    : new List<NextCommandRelation>(),
                CommandsCount = commandsCount,
                ExamplesPhotos = step.ExamplesPhotos ?? new List<string>(),
                IsRequired = step.IsRequired,
                CommandType = step.Type,
                LocationGroupId = locationGroupId,
                GroupName = step.GroupName,
                IsUploaded = done,
                IsCompleted = done,
                CanBeForbidden = step.CanBeForbidden,
                ForbiddenLabel = step.ForbiddenLabel,
                LocationId = locationId
            };
        }

        private (TaskRecord Task, Reply Error) TaskToTake(UserRecord user, int taskId, int locationId)
        {
            var task = _tasks.FirstOrDefault(t => t.Id == taskId);
            if (task == null)
            {
                return (null, Reply.Fail(404, "task not found"));
            }

            if (locationId != 0 && task.Locations.All(l => l.Id != locationId))
            {
                return (null, Reply.Fail(400, "location is not one of the task's"));
            }

            if (task.RequiredTrainings.Any(id => !HasTraining(user, id)))
            {
                return (null, Reply.Fail(403, "training needed"));
            }

            return (task, null);
        }

        private (TaskRecord Task, Reply Error) StartedTask(UserRecord user, int taskId)
        {
            var task = _tasks.FirstOrDefault(t => t.Id == taskId);
            if (task == null)
            {
                return (null, Reply.Fail(404, "task not found"));
            }

            if (task.State != TaskPhase.Started || task.HolderId != user.Id)
            {
                return (null, Reply.Fail(400, "task is not started by you"));
            }

            return (task, null);
        }

        private void Release(TaskRecord task)
        {
            task.State = TaskPhase.Available;
            task.HolderId = null;
            task.LocationId = null;
            task.ReservedAt = null;
            task.StartedAt = null;
            task.Given.Clear();
            task.PromoCodes.Clear();
            _files.RemoveAll(f => f.TaskId == task.Id && (f.Kind == "task" || f.Kind == "rtr"));
        }

        private bool IsAnswered(TaskRecord task, StepRecord step)
        {
            return task.Given.ContainsKey(AnswerKey(step.Id, null))
                   || _files.Any(f => f.TaskId == task.Id && f.CommandId == step.Id);
        }

        /// <summary>
        /// Fuel prices of the RTR answer ({"rtrPrices": {"fuel type number": price}}), named after
        /// the step's fuels.
        /// </summary>
        private void AddFuelHistory(UserRecord user, TaskRecord task, LocationRecord location)
        {
            foreach (var step in task.Steps.Where(s => s.Type == CommandType.RTR))
            {
                if (!task.Given.TryGetValue(AnswerKey(step.Id, null), out var answer) || string.IsNullOrEmpty(answer.Answer))
                {
                    continue;
                }

                JObject prices;
                try
                {
                    prices = JObject.Parse(answer.Answer)["rtrPrices"] as JObject;
                }
                catch (JsonException)
                {
                    continue;
                }

                if (prices == null)
                {
                    continue;
                }

                var fuels = step.Data.ToObject<ApiTaskCommandRtr>().LocationFuels ?? new List<FuelItem>();
                var items = new List<TaskFuelHistoryFuelItemResponse>();
                foreach (var price in prices.Properties())
                {
                    var known = Enum.TryParse<FuelType>(price.Name, true, out var type) && Enum.IsDefined(typeof(FuelType), type);
                    var fuel = known ? fuels.FirstOrDefault(f => f.FuelType == type) : null;
                    items.Add(new TaskFuelHistoryFuelItemResponse
                    {
                        FuelType = known ? type.ToString() : price.Name,
                        FuelName = fuel?.FuelName ?? price.Name,
                        FuelPrice = price.Value.Value<float>()
                    });
                }

                _fuelHistory.Add(new FuelHistoryEntry
                {
                    UserId = user.Id,
                    Id = _fuelHistory.Count == 0 ? 1 : _fuelHistory.Max(f => f.Id) + 1,
                    Name = task.Name,
                    Description = task.Description,
                    Date = task.FinishedAt ?? DateTimeOffset.Now,
                    TaskTime = task.TaskTime.ToString(),
                    LocationId = location.Id,
                    FuelItems = items
                });
            }
        }

        private HashSet<int> TeamOf(UserRecord user)
        {
            var team = new HashSet<int> { user.Id };
            if (user.IsAgent)
            {
                foreach (var worker in _users.Where(u => u.AgentId == user.Id))
                {
                    team.Add(worker.Id);
                }
            }

            return team;
        }

        private static IEnumerable<StepRecord> AnswerableSteps(IEnumerable<StepRecord> steps)
        {
            return steps.Where(s => s.Type != CommandType.Start && s.Type != CommandType.End && s.Type != CommandType.Summary);
        }

        private static StepRecord FindStep(IEnumerable<StepRecord> steps, int id)
        {
            foreach (var step in steps)
            {
                if (step.Id == id)
                {
                    return step;
                }

                var inner = step.SubSteps == null ? null : FindStep(step.SubSteps, id);
                if (inner != null)
                {
                    return inner;
                }
            }

            return null;
        }

        private static string AnswerKey(int commandId, int? duplicateSetId)
        {
            return $"{commandId}:{duplicateSetId ?? 0}";
        }

        private static double Distance(TaskModelLightResponse task, double? latitude, double? longitude)
        {
            if (!latitude.HasValue || !longitude.HasValue)
            {
                return 0;
            }

            return task.LocationResponse.Min(l => DistanceInMeters(latitude.Value, longitude.Value, (double)l.Latitude, (double)l.Longitude));
        }
    }
}
