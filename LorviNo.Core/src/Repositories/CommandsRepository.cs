/*
 * Converts task commands between the networking model and the flat storage model, and saves them
 * through the GenericStorage given to the base Repository. The networking model is
 * TaskCommandResponse, which holds a typed Api data object; the storage model is TaskCommandDto,
 * whose single TaskCommandDataDto has fields for every command kind. Store sends each incoming
 * entity through ToDto, then uses (CommandId, LocationId) and LastEditDate to decide whether to
 * insert, update or skip it, writes both batches, reads the table back and returns the matching
 * rows through ToEntity. ToDto picks fields from the runtime class of entity.Data, while ToEntity
 * picks the Api class from the stored command type, so the two switches must be changed together
 * when a kind is added. Smaller helpers convert options, form details, files, fuels and EAN items
 * in each direction and give missing local MobileIds a new Guid string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Extensions.Tasks;
using LorviNo.Core.Repositories.Contracts;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Services.Tasks;
using LorviNo.Database.DAL.Base;
using LorviNo.Database.Models.Base;
using LorviNo.Database.Models.Tasks;
using LorviNo.Models.Commands;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Responses.Tasks;
using LorviNo.Networking.Models.Responses.Tasks.Command;

namespace LorviNo.Core.Repositories
{
    /// <summary>
    /// Overrides Store, GetToRemove, ToEntity and ToDto of the generic Repository base. Every
    /// storage call below goes through the GenericStorage member that the base holds.
    /// </summary>
    public class CommandsRepository : Repository<TaskCommandResponse, TaskCommandDto>, ICommandsRepository
    {
        /// <summary>
        /// Passes the storage straight to the base. The class declares no fields of its own, so
        /// each method works only on GenericStorage and its arguments.
        /// </summary>
        public CommandsRepository(IGenericStorage genericStorage) : base(genericStorage)
        {
        }

        /// <summary>
        /// Matches incoming commands to stored rows by the pair (CommandId, LocationId), so the
        /// same command at two locations is kept as two rows. Returns every stored row that matches
        /// any incoming pair, including rows that were left unchanged because they were not newer.
        /// </summary>
        public override List<TaskCommandResponse> Store(IList<TaskCommandResponse> entities)
        {
            // Converting first also runs ToDto's date fallback, so an incoming entity without a
            // LastEditDate is changed on the caller's object before the date comparison below.
            var dtos = entities.Select(ToDto).ToList();
            // Collects dtos that have no stored row with the same pair and are inserted as a batch
            // after the loop.
            var newCommands = new List<TaskCommandDto>();
            // Collects dtos whose stored row is older and are updated as a batch after the
            // inserts.
            var commandsToUpdate = new List<TaskCommandDto>();
            foreach (var dto in dtos)
            {
                // Runs one storage query per incoming command, so the cost grows with the batch
                // size times the stored table size. If several stored rows share the pair, the
                // first one found is used.
                var existingCommand = GenericStorage.Find<TaskCommandDto>()
                    .FirstOrDefault(d => d.CommandId == dto.CommandId && d.LocationId == dto.LocationId);
                // A command is new only when no stored row has both the same CommandId and the
                // same LocationId. For example, CommandId 7 at LocationId 3 is new even if
                // CommandId 7 at LocationId 4 is stored. For a row that exists, the dto is queued
                // only when its LastEditDate is strictly later. A stored 10:00 against an incoming
                // 10:00 or 09:00 leaves the row untouched and adds nothing to either list.
                if (existingCommand == null)
                {
                    // A new command gets fresh local ids for itself, its data and each
                    // next-command relation before insert. Any ids that ToDto already assigned are
                    // discarded here.
                    dto.MobileId = Guid.NewGuid().ToString();
                    // dto.Data is set here without a null check because ToDto always gives the dto
                    // a data object, either the empty one it starts with or a replacement built in
                    // its switch.
                    dto.Data.MobileId = Guid.NewGuid().ToString();
                    foreach (var nextCommandRelationDto in dto.NextCommandRelation)
                    {
                        // Relations of a new command always get fresh ids here, even those ToDto
                        // copied from a MobileId already on the entity.
                        nextCommandRelationDto.MobileId = Guid.NewGuid().ToString();
                    }
                    newCommands.Add(dto);
                }
                else if (existingCommand.LastEditDate < dto.LastEditDate)
                {
                    // Keeps the stored MobileId on the command and its data so the update hits the
                    // same rows. The child relations and form fields get new ids, so their
                    // previous local ids are not carried over.
                    dto.MobileId = existingCommand.MobileId;
                    // The stored data object is read through existingCommand.Data, so a stored row
                    // is expected to carry its data object.
                    dto.Data.MobileId = existingCommand.Data.MobileId;
                    foreach (var nextCommandRelationDto in dto.NextCommandRelation)
                    {
                        nextCommandRelationDto.MobileId = Guid.NewGuid().ToString();
                    }
                    foreach (var dataForm in dto.Data.FormFields)
                    {
                        dataForm.MobileId = Guid.NewGuid().ToString();
                    }
                    // The queued dto now carries the stored ids for the command and its data, so
                    // UpdateAll receives the ids of the rows already saved.
                    commandsToUpdate.Add(dto);
                }
            }

            // New rows are inserted before updates are applied. updateIfExists lets an insert
            // overwrite a row that already has the same key instead of failing.
            GenericStorage.InsertAll(newCommands, updateIfExists: true);
            // Either list may be empty, for example when every incoming command is older or equal;
            // both storage calls are still made.
            GenericStorage.UpdateAll(commandsToUpdate);
            // Reads the whole command table back and filters it in memory. This way callers
            // receive the stored local ids, not the ones generated on the incoming objects.
            var storedCommands =
                GenericStorage.GetAll<TaskCommandDto>()
                    .FindAll(d => dtos.FirstOrDefault(dto => dto.CommandId == d.CommandId && dto.LocationId == d.LocationId) != null)
                    .ToList();
            // Each row is rebuilt through ToEntity, so the returned entities hold Data objects
            // made from stored fields rather than the instances the caller passed in.
            return storedCommands.Select(ToEntity).ToList();
        }

        /// <summary>
        /// A stored command is removed when no incoming entity has the same CommandId. LocationId
        /// is not compared here, so a CommandId still present at any location keeps every stored
        /// row with that id.
        /// </summary>
        protected override List<TaskCommandDto> GetToRemove(List<TaskCommandDto> dtos, List<TaskCommandResponse> entities)
        {
            var dtosToRemove = new List<TaskCommandDto>();
            foreach (var dto in dtos)
            {
                // Each stored row scans the whole incoming list. Example: stored CommandIds 1, 2,
                // 3 with incoming 2 and 3 give a list holding only the row for 1, and every stored
                // row with CommandId 1 is added, whatever its location.
                if (entities.FirstOrDefault(e => e.CommandId == dto.CommandId) == null)
                {
                    dtosToRemove.Add(dto);
                }
            }
            return dtosToRemove;
        }

        /// <summary>
        /// Builds one entity from a stored row. The top-level fields and relations are copied
        /// first, the command type then picks which Api data class to create, and the fields shared
        /// by every data class are written last. dto.Data is read unconditionally after the switch,
        /// so every row passed in must carry its data object.
        /// </summary>
        protected override TaskCommandResponse ToEntity(TaskCommandDto dto)
        {

            // A stored Type of 0 means the command type comes from Data.OptionType. Any other
            // value is used directly. Both are narrowed to byte before the enum cast, so a value
            // above 255 wraps.
            var entity = new TaskCommandResponse
            {
                CommandId = dto.CommandId,
                TaskId = dto.TaskId,
                LocationId = dto.LocationId,
                CommandGroupId = dto.CommandGroupId,
                NextCommandRelation = dto.NextCommandRelation?.Select(r => new NextCommandRelation
                {
                    MobileId = r.EnsureMobileDatabaseIdIsSet(),
                    NextCommandId = r.NextCommandId,
                    OptionId = r.OptionId
                }).ToList(),
                ExamplesPhotos = dto.ExamplesPhotos?.ToList(),
                IsRequired = dto.IsRequired,
                CommandType =
                    (byte) dto.Type == 0
                        ? (CommandType)(byte) dto.Data.OptionType
                        : (CommandType)(byte) dto.Type,
                MobileId = dto.EnsureMobileDatabaseIdIsSet()
            };
            // The dto date is copied only when it is set, that is when it differs from
            // DateTimeOffset.MinValue.
            if (dto.LastEditDate != DateTimeOffset.MinValue)
            {
                entity.LastEditDate = dto.LastEditDate;
            }
           
            // Every command type starts from a plain ApiTaskCommand, so the later writes to
            // entity.Data never dereference null. PhotoBallot, Publish and any type not listed
            // keep this base object.
            entity.Data = new ApiTaskCommand();
            // Each type builds the matching Api data object. The shared fields (name, description,
            // flags, ids) are set once after the switch, so they apply to every branch.
            switch (entity.CommandType)
            {
                // A start screen has no fields of its own beyond the shared ones written after the
                // switch.
                case CommandType.TaskStart:
                    entity.Data = new ApiTaskCommandStart();
                    break;
                case CommandType.TaskEnd:
                    // The end screen keeps only its standard-screen flag here. ToDto stored its
                    // name and description in the data fields that the shared assignments below
                    // restore.
                    entity.Data = new ApiTaskCommandsFooter
                    {
                        IsStandardEndScreen = dto.Data.IsStandardEndScreen
                    };
                    break;
                case CommandType.OpenedQuestion:
                    // Data.Answer is the open question's own answer field and is separate from the
                    // command-level Answer copied after the switch.
                    entity.Data = new ApiTaskCommandOpenAnswer
                    {
                        Hint = dto.Data.Hint,
                        Answer = dto.Data.Answer
                    };
                    break;
                case CommandType.Radio:
                    // The Radio type becomes ApiTaskCommandBool, while Choose below becomes
                    // ApiTaskCommandRadio. Keep this pairing when adding types, because ToDto
                    // matches on the class while this switch matches on the enum.
                    entity.Data = new ApiTaskCommandBool
                    {
                        Options = GetOptions(dto.Data)
                    };
                    break;
                case CommandType.Price:
                    // Price, like the other option-based kinds, rebuilds only the option list
                    // through GetOptions.
                    entity.Data = new ApiTaskCommandPrice
                    {
                        Options = GetOptions(dto.Data)
                    };
                    break;
                case CommandType.Count:
                    // Count copies only its field range. The shared name and description are set
                    // later.
                    entity.Data = new ApiTaskCommandCount
                    {
                        MinFieldValue = dto.Data.MinFieldValue,
                        MaxFieldValue = dto.Data.MaxFieldValue
                    };
                    break;
                case CommandType.Photo:
                    // GetFiles does not guard against a null Files list, so a photo, video or
                    // audio row without a file list throws here.
                    entity.Data = new ApiTaskCommandPhoto
                    {
                        Files = GetFiles(dto.Data),
                        ExamplePhotos = dto.Data.ExamplePhotos?.ToList(),
                        PhotoContour = dto.Data.PhotoContour,
                        PhotosCount = dto.Data.PhotosCount,
                        ToBeRating = dto.Data.ToBeRating
                    };
                    break;
                case CommandType.Rtr:
                    // Fuels go through GetFuels. RtrType was stored as an int by ToDto and is cast
                    // straight back to the enum.
                    entity.Data = new ApiTaskCommandRtr
                    {
                        LocationFuels = GetFuels(dto.Data),
                        MaxFuelPrice = dto.Data.MaxFuelPrice,
                        MinFuelPrice = dto.Data.MinFuelPrice,
                        IsRTREditable = dto.Data.IsRTREditable,
                        RtrType = (RTRType)dto.Data.RtrType
                    };
                    break;
                case CommandType.CheckBox:
                    // CheckBox, Choose and DynamicChoose differ only in the Api class that is
                    // created; all three rebuild their options the same way.
                    entity.Data = new ApiTaskCommandCheckbox
                    {
                        Options = GetOptions(dto.Data)
                    };
                    break;
                case CommandType.Choose:
                    entity.Data = new ApiTaskCommandRadio
                    {
                        Options = GetOptions(dto.Data)
                    };
                    break;
                case CommandType.DynamicChoose:
                    entity.Data = new ApiTaskCommandDynamicRadio
                    {
                        Options = GetOptions(dto.Data)
                    };
                    break;
                case CommandType.EvaluateUs:
                    // Besides the options, the rating command restores its button style from the
                    // int that ToDto wrote.
                    entity.Data = new ApiTaskCommandRate()
                    {
                        Options = GetOptions(dto.Data),
                        ButtonType = (ButtonType)dto.Data.ButtonType
                    };
                    break;
                case CommandType.Video:
                    // Video and audio restore the same three fields: files, minimum length and
                    // maximum length.
                    entity.Data = new ApiTaskCommandVideo()
                    {
                        Files = GetFiles(dto.Data),
                        MinLength = dto.Data.MinLength,
                        MaxLength = dto.Data.MaxLength
                    };
                    break;
                case CommandType.Audio:
                    entity.Data = new ApiTaskCommandAudio()
                    {
                        Files = GetFiles(dto.Data),
                        MinLength = dto.Data.MinLength,
                        MaxLength = dto.Data.MaxLength
                    };
                    break;
                // FormGroup and Group share this branch, so both types come back as
                // ApiTaskCommandGroup.
                case CommandType.FormGroup:
                case CommandType.Group:
                    // Form fields are rebuilt recursively through GetDetails and
                    // GetFormFieldOptions. A null list stays null instead of becoming empty.
                    entity.Data = new ApiTaskCommandGroup()
                    {
                        FormFields = dto.Data.FormFields?.Select(f => new ApiTaskGroupItem(){
                            Type = (FormItemCommandType)(byte)f.FormOptionType,
                            FormFieldId = f.FormFieldId,
                            Name = f.Name,
                            Description = f.Description,
                            Details = GetDetails(f.Details),
                            MobileId = f.EnsureMobileDatabaseIdIsSet(),
                        }).ToList()
                    };
                    break;
                case CommandType.Nps:
                    // Nps options are rebuilt without their selection state; the answer survives
                    // only in the command-level Answer set after the switch.
                    entity.Data = new ApiTaskCommandNps
                    {
                        Options = GetOptions(dto.Data)
                    };
                    break;
                case CommandType.Code:
                    // Only the code text is kept for a code command.
                    entity.Data = new ApiTaskCommandCode
                    {
                        Code = dto.Data.Code
                    };
                    break;
                case CommandType.EanList:
                    // Optional collections stay null when they were not stored. Each EAN item
                    // fills in its own MobileId through EanListItemToResponse, and each additional
                    // parameter's MobileId is parsed back into a Guid.
                    entity.Data = new ApiTaskCommandEanList()
                    {
                        AdditionalParameters = dto.Data.AdditionalParameters?.Select(EanAdditionalParameterDtoToApi).ToList(),
                        ShouldSkipScanner = dto.Data.ShouldSkipScanner,
                        ShouldScanExactEans = dto.Data.ShouldScanExactEans,
                        ShouldAddNewProducts = dto.Data.ShouldAddNewProducts,
                        ShouldSendEmailReport = dto.Data.ShouldSendEmailReport,
                        DescriptionLabel = dto.Data.DescriptionLabel,
                        EanListItemsCollection = dto.Data.EanListItemsCollection?.Select(EanListItemToResponse).ToList(),
                        ComparableData = dto.Data.ComparableDataList?.Select(EanListItemToResponse).ToList(),
                        SourceDataUrl = dto.Data.SourceDataUrl,
                        ScanWithDataBase = dto.Data.ScanWithDataBase,
                        ReportEmailDomain = dto.Data.ReportEmailDomain,
                        IsList = dto.Data.IsList,
                        SourceFileLastEditDate = dto.Data.SourceFileLastEditDate
                    };
                    break;
                case CommandType.Refund:
                    // Refund restores its amount bounds only.
                    entity.Data = new ApiTaskCommandRefund()
                    {
                        MinAmount = dto.Data.MinAmount,
                        MaxAmount = dto.Data.MaxAmount
                    };
                    break;
                case CommandType.VisitTime:
                    // Date bounds that ToDto skipped because they were unset come back as whatever
                    // value the stored dto held for them.
                    entity.Data = new ApiTaskCommandDate()
                    {
                        DateMin = dto.Data.DateMin,
                        DateMax = dto.Data.DateMax,
                        CheckHour = dto.Data.CheckHour,
                        CheckDate = dto.Data.CheckDate
                    };
                    break;
                case CommandType.ScanEan:
                    // ScanEan is rebuilt as an ApiTaskCommandEanList, not as an
                    // ApiTaskCommandScanEan. Code that type-checks entity.Data sees the list type
                    // for both EAN commands.
                    entity.Data = new ApiTaskCommandEanList()
                    {
                        AdditionalParameters = dto.Data.AdditionalParameters?.Select(EanAdditionalParameterDtoToApi).ToList(),
                        ShouldSkipScanner = dto.Data.ShouldSkipScanner,
                        ShouldScanExactEans = dto.Data.ShouldScanExactEans,
                        ShouldAddNewProducts = dto.Data.ShouldAddNewProducts,
                        ShouldSendEmailReport = dto.Data.ShouldSendEmailReport,
                        DescriptionLabel = dto.Data.DescriptionLabel,
                        EanListItemsCollection = dto.Data.EanListItemsCollection?.Select(EanListItemToResponse).ToList(),
                        ComparableData = dto.Data.ComparableDataList?.Select(EanListItemToResponse).ToList(),
                        SourceDataUrl = dto.Data.SourceDataUrl,
                        ScanWithDataBase = dto.Data.ScanWithDataBase,
                        ReportEmailDomain = dto.Data.ReportEmailDomain,
                        IsList = dto.Data.IsList,
                        SourceFileLastEditDate = dto.Data.SourceFileLastEditDate
                    };
                    break;
                case CommandType.Duplicate:
                    // All five duplication fields are copied as stored, with no range check
                    // between MinTimes and MaxTimes.
                    entity.Data = new ApiTaskCommandDuplicate()
                    {
                        DuplicatedCommandId = dto.Data.DuplicatedCommandId,
                        DuplicatedCommandGroupId = dto.Data.DuplicatedCommandGroupId,
                        DuplicatedItemName = dto.Data.DuplicatedItemName,
                        MaxTimes = dto.Data.MaxTimes,
                        MinTimes = dto.Data.MinTimes
                    };
                    break;
                case CommandType.Training_KnowledgeTest:
                    // Questions and each of Answer1 to Answer5 are dereferenced directly, so a
                    // stored test must have all of them. ToDto does not write MobileIds for
                    // questions or answers, so the ids read here are whatever QuestionDto and
                    // AnswerDto hold on their own.
                    entity.Data = new ApiTrainingKnowledgeTest
                    {
                        Questions = dto.Data.Questions.Select(qDto => 
                            new TestQuestionItem
                        {
                            MobileId = qDto.MobileId,
                            Question = qDto.Question,
                            QuestionId = qDto.QuestionId,
                            IsMultiChoiceQuestion = qDto.IsMultiChoiceQuestion,
                            Answer1 = new TestAnswerItem
                            {
                                Answer = qDto.Answer1.Answer,
                                IsCorrect = qDto.Answer1.IsCorrect,
                                MobileId = qDto.Answer1.MobileId
                            },
                            Answer2 = new TestAnswerItem
                            {
                                Answer = qDto.Answer2.Answer,
                                IsCorrect = qDto.Answer2.IsCorrect,
                                MobileId = qDto.Answer2.MobileId
                            },
                            Answer3 = new TestAnswerItem
                            {
                                Answer = qDto.Answer3.Answer,
                                IsCorrect = qDto.Answer3.IsCorrect,
                                MobileId = qDto.Answer3.MobileId
                            },
                            Answer4 = new TestAnswerItem
                            {
                                Answer = qDto.Answer4.Answer,
                                IsCorrect = qDto.Answer4.IsCorrect,
                                MobileId = qDto.Answer4.MobileId
                            },
                            Answer5 = new TestAnswerItem
                            {
                                Answer = qDto.Answer5.Answer,
                                IsCorrect = qDto.Answer5.IsCorrect,
                                MobileId = qDto.Answer5.MobileId
                            }
                        }).ToList()
                    };
                    break;
                case CommandType.Training_WatchVideo:
                    // The two video fields and the URL are copied as stored.
                    entity.Data= new ApiTrainingWatchVideo
                    {
                        FirstVideo = dto.Data.FirstVideo,
                        SecondVideo = dto.Data.SecondVideo,
                        VideoUrl = dto.Data.VideoUrl
                    };
                    break;
                case CommandType.Training_ReadText:
                    // Reading text keeps only the text body.
                    entity.Data = new ApiTrainingReadText
                    {
                        Text = dto.Data.Text
                    };
                    break;
                case CommandType.AddPrize:
                    // The prize type is narrowed through byte. The three amounts were stored as
                    // double and are cast to decimal; that cast throws OverflowException for NaN,
                    // infinity or values outside the decimal range, and otherwise 12.5 becomes
                    // 12.5m.
                    entity.Data = new ApiTaskCommandAddPrize
                    {
                        Type = (PrizeType)(byte)dto.Data.Type,
                        Value = (decimal)dto.Data.Value,
                        Comparison = (decimal)dto.Data.Comparison,
                        ValueToCompare = (decimal)dto.Data.ValueToCompare,
                        AddPrize = dto.Data.AddPrize
                    };
                    break;
                case CommandType.Number:
                    // Number restores its range, HACCP segment id and comment flag. ToDto cast
                    // these to int when storing them.
                    entity.Data = new ApiTaskCommandNumber()
                    {
                        MinFieldValue = dto.Data.MinFieldValue,
                        MaxFieldValue = dto.Data.MaxFieldValue,
                        HaccpSegmentId = dto.Data.HaccpSegmentId,
                        HasCommentField = dto.Data.HasCommentField
                    };
                    break;
                case CommandType.Drawing:
                    // Only the button title is restored. ToDto stores it in its file-command
                    // branch, but no file list is rebuilt here for drawings.
                    entity.Data = new ApiTaskCommandDrawing()
                    {
                        ButtonTitle = dto.Data.ButtonTitle
                    };
                    break;
                case CommandType.ProductList:
                    // A product list is kept only as its serialized JSON, written by ToDto. A null
                    // or empty string yields a null Data, and the shared assignments below would
                    // then throw.
                    entity.Data = JsonConvert.DeserializeObject<ApiTaskCommandProductList>(dto.Data.JsonObjectSerialize);
                    break;
                case CommandType.Summary:
                    // The summary has no fields of its own beyond the shared ones.
                    entity.Data = new ApiTaskCommandSummary();
                    break;
                case CommandType.PhotoBallot:
                case CommandType.Publish:
                    break;
            }
            // These shared assignments must come after the switch, because each branch replaces
            // entity.Data and would discard anything set earlier.
            entity.CommandId = dto.CommandId;
            entity.IsUploaded = dto.IsUploaded;
            entity.IsCompleted = dto.IsCompleted;
            entity.Answer = dto.Answer;          
            entity.HasAdditionalComment = dto.HasAdditionalComment;
            entity.DuplicateCommandId = dto.DuplicateCommandId;
            // Data.CommandType comes from OptionType even when the entity-level type came from
            // dto.Type. The two can therefore differ.
            entity.Data.CommandType = (CommandType)(byte)dto.Data.OptionType;
            entity.Data.Name = dto.Data.Name;
            entity.Data.Description = dto.Data.Description;
            entity.Data.CommentField = dto.Data.CommentField;
            entity.Data.IsOptional = dto.Data.IsOptional;
            entity.Data.IsCompleted = dto.Data.IsCompleted;
            entity.Data.IsUploaded = dto.Data.IsUploaded;
            // The data object's local id is filled the same way as the command's own MobileId in
            // the initializer above.
            entity.Data.MobileId = dto.Data.EnsureMobileDatabaseIdIsSet();
            // The data date is copied as stored, even when it is MinValue, unlike the
            // command-level date, which is copied only when set.
            entity.Data.LastEditDate = dto.Data.LastEditDate;
            return entity;
        }

        /// <summary>
        /// Fuels must be non-null. Unlike GetOptions, there is no null check here.
        /// </summary>
        private List<FuelItem> GetFuels(TaskCommandDataDto dtoData)
        {
            // FuelType is narrowed through byte before the enum cast. A stored 3 becomes
            // (FuelType)3, and a stored 259 would also wrap to 3.
            return dtoData.Fuels.Select(f=> new FuelItem
            {
                FuelName = f.FuelName,
                FuelType = (FuelType)(byte)f.FuelType,
                FuelPriceMin = f.FuelPriceMin,
                FuelPriceMax = f.FuelPriceMax
            }).ToList();
        }

        /// <summary>
        /// Converts a stored EAN item back to its Api form, filling a missing local id through
        /// EnsureMobileDatabaseIdIsSet. A null nested parameter list stays null.
        /// </summary>
        EanListItem EanListItemToResponse(EanListItemDto el)
        {
            return new EanListItem
            {
                MobileId = el.EnsureMobileDatabaseIdIsSet(),
                BackendId = el.BackendId,
                ProductName = el.ProductName,
                Ean = el.Ean,
                ProductId = el.ProductId,
                AdditionalParameters = el.AdditionalParameters?.Select(EanAdditionalParameterDtoToApi).ToList()
            };
        }
        EanAdditionalParameterDto EanAdditionalParameterApiToDto(EanAdditionalParameter arg)
        {
            return new EanAdditionalParameterDto()
            {
                Id = arg.Id,
                MobileId = arg.MobileId.ToString(),
                Name = arg.Name,
                Needed = arg.Needed,
                Obligatory = arg.Obligatory,
                Type = (byte)arg.Type
            };
        }
        /// <summary>
        /// Guid.Parse throws on a null or malformed MobileId. ToDtoEanAdditionalParameter writes a
        /// Guid string for this reason.
        /// </summary>
        EanAdditionalParameter EanAdditionalParameterDtoToApi(EanAdditionalParameterDto arg)
        {
            // Type is stored as a byte and cast straight back to the enum without a range check.
            return new EanAdditionalParameter
            {
                Id = arg.Id,
                MobileId = Guid.Parse(arg.MobileId),
                Name = arg.Name,
                Needed = arg.Needed,
                Obligatory = arg.Obligatory,
                Type = (EanAdditionalParameterType)arg.Type
            };
        }
        /// <summary>
        /// Each file field is copied one to one, including MobileId. A missing id is not filled
        /// here, unlike the option and EAN helpers.
        /// </summary>
        static List<ApiFile> GetFiles(TaskCommandDataDto dtoData)
        {
            return dtoData.Files.Select(f => new ApiFile
            {
                FileLocalPath = f.FileLocalPath,
                FileName = f.FileName,
                FileUrl = f.FileUrl,
                IsUploaded = f.IsUploaded,
                MobileId = f.MobileId,
                Type = f.Type
            }).ToList();
        }
        /// <summary>
        /// A null data object or a null options list gives null, not an empty list, so callers must
        /// allow a null Options.
        /// </summary>
        private List<Option> GetOptions(TaskCommandDataDto dtoData)
        {
            if (dtoData == null)
            {
                return null;
            }

            var dtoDataOptions = dtoData.Options;
            if (dtoDataOptions == null)
            {
                return null;
            }
            return dtoDataOptions
                .Select(CreateOption)
                .ToList();
        }
        /// <summary>
        /// Works like GetOptions but takes the list directly, for the options of a form detail. A
        /// null list stays null.
        /// </summary>
        private List<Option> GetFormFieldOptions(IList<OptionDto> optionDtoList)
        {
            if (optionDtoList == null)
            {
                return null;
            }
            return optionDtoList
                .Select(CreateOption)
                .ToList();
        }
        /// <summary>
        /// This is the read side of the detail mapping that ToDto's group branch and
        /// AssignNewDetailsData write. Each field is copied as is, and options go through
        /// GetFormFieldOptions, so a null options list stays null.
        /// </summary>
        private List<FormGroupDetail> GetDetails(IList<FormGroupDetailDto> detailDtoList)
        {
            if (detailDtoList == null)
            {
                return null;
            }
            return detailDtoList
                .Select(d => new FormGroupDetail
                {
                    CanAddOptions = d.CanAddOptions,
                    Description = d.Description,
                    HasOnlyOneProcessPath = d.HasOnlyOneProcessPath,
                    InputId = d.InputId,
                    InputName = d.InputName,
                    InputTemplateId = d.InputTemplateId,
                    InputType = d.InputType,
                    MaxLength = d.MaxLength,
                    MaxValue = d.MaxValue,
                    Name = d.Name,
                    Options = GetFormFieldOptions(d.Options),
                    Placeholder = d.Placeholder,
                    Required = d.Required,
                    Value = d.Value
                }).ToList();
        }

        /// <summary>
        /// Builds a storage dto from a server or UI entity. Local ids are created here when the
        /// entity has none, and Store may overwrite them afterwards.
        /// </summary>
        protected override TaskCommandDto ToDto(TaskCommandResponse entity)
        {
            // Each relation keeps its own MobileId when it has one; otherwise it gets a new Guid
            // string. A null relation list passes null to the dto constructor.
            var nextCommandRelations = entity.NextCommandRelation?.Select(r => new NextCommandRelationDto
            {
                MobileId = r.MobileId ?? Guid.NewGuid().ToString(),
                NextCommandId = r.NextCommandId,
                OptionId = r.OptionId
            }).ToList();

            // A missing edit date is replaced with one year before now, and the entity itself is
            // changed. The year-back value lets any later server copy with a real date win the
            // LastEditDate comparison in Store.
            if (entity.LastEditDate == DateTimeOffset.MinValue)
            {
                entity.LastEditDate = DateTimeOffset.Now.AddYears(-1);
            }

            // Data starts as an empty data object, so later writes to dto.Data work even when
            // entity.Data is null or a branch sets only a few fields.
            var dto = new TaskCommandDto(nextCommandRelations, entity.ExamplesPhotos?.ToList())
            {
                Data = new TaskCommandDataDto()
            };

            if (entity.Data != null)
            {
                

                // Cases are tested in order, so a more general type listed earlier captures its
                // subclasses. ApiTaskCommandFile is checked before its specific file kinds, and
                // ApiOptionsCommand comes after the option-based kinds that need extra fields.
                switch (entity.Data)
                {
                    // File commands copy the file list first. The nested switch then adds the
                    // fields of the concrete kind.
                    case ApiTaskCommandFile c:
                        // Without a file list, dto.Data stays the empty object created above, and
                        // only the kind-specific fields below are added to it.
                        if (c.Files != null)
                        {
                            dto.Data = new TaskCommandDataDto(c.Files.Select(f => new FileDto()
                            {
                                FileLocalPath = f.FileLocalPath,
                                FileName = f.FileName,
                                FileUrl = f.FileUrl,
                                IsUploaded = f.IsUploaded,
                                MobileId = f.MobileId,
                                Type = f.Type
                            }).ToList());
                        }

                        // The nested switch runs on the same object, so each concrete file kind
                        // adds its fields to whichever data object the file copy left in place.
                        switch (c)
                        {
                            case ApiTaskCommandAudio o:
                                dto.Data.MinLength = o.MinLength;
                                dto.Data.MaxLength = o.MaxLength;
                                break;
                            case ApiTaskCommandPhoto o:
                                // The photo branch replaces dto.Data with one built from the
                                // example photos. The file list copied just above is carried over.
                                var files = dto.Data.Files;
                                dto.Data = new TaskCommandDataDto(o.ExamplePhotos);
                                foreach (var file in files)
                                    dto.Data.Files.Add(file);
                                dto.Data.PhotoContour = o.PhotoContour;
                                dto.Data.PhotosCount = o.PhotosCount;
                                dto.Data.ToBeRating = o.ToBeRating;
                                break;
                            case ApiTaskCommandVideo o:
                                dto.Data.MinLength = o.MinLength;
                                dto.Data.MaxLength = o.MaxLength;
                                break;
                            case ApiTaskCommandDrawing o:
                                dto.Data.ButtonTitle = o.ButtonTitle;
                                break;
                        }
                        break;
                    // Rtr replaces dto.Data with one built from the fuels (null when absent) and
                    // the price bounds. FuelType and RtrType become ints, which ToEntity narrows
                    // back.
                    case ApiTaskCommandRtr o:
                        dto.Data = new TaskCommandDataDto(o.LocationFuels?.Select(f => new FuelDto
                        {
                            FuelName = f.FuelName,
                            FuelType = (Int32)f.FuelType,
                            FuelPriceMin = f.FuelPriceMin,
                            FuelPriceMax = f.FuelPriceMax
                        }).ToList(),
                            o.MinFuelPrice,
                            o.MaxFuelPrice)
                        {
                            IsRTREditable = o.IsRTREditable,
                            RtrType = (int)o.RtrType
                        };
                        break;
                    case ApiTaskCommandAddPrize o:
                        // The prize type is stored as an int and the three decimal amounts as
                        // doubles; ToEntity casts them back the other way.
                        dto.Data.Type = (int)o.Type;
                        dto.Data.Value = (double)o.Value;
                        dto.Data.Comparison = (double)o.Comparison;
                        dto.Data.ValueToCompare = (double)o.ValueToCompare;
                        dto.Data.AddPrize = o.AddPrize;
                        break;
                    // The title and start data kinds add nothing here and keep only the shared
                    // fields written after the switch.
                    case ApiAgentWorkerTaskCommandsTitle o:
                        break;
                    case ApiAgentTaskCommandsTitle o:
                        break;
                    case ApiTaskCommandStart o:
                        break;
                    case ApiTaskCommandCode c:
                        dto.Data.Code = c.Code;
                        break;
                    case ApiTaskCommandCount c:
                        dto.Data.MinFieldValue = c.MinFieldValue;
                        dto.Data.MaxFieldValue = c.MaxFieldValue;
                        break;
                    case ApiTaskCommandDate c:
                        // DateTimeOffset.MinValue marks an unset bound and is not copied, so the
                        // dto keeps its own default.
                        if (c.DateMin != DateTimeOffset.MinValue)
                        {
                            dto.Data.DateMin = c.DateMin;
                        }
                        if (c.DateMax != DateTimeOffset.MinValue)
                        {
                            dto.Data.DateMax = c.DateMax;
                        }
                        dto.Data.CheckHour = c.CheckHour;
                        dto.Data.CheckDate = c.CheckDate;
                        break;
                    case ApiTaskCommandEanList c:
                        // Replaces dto.Data with one built from the converted items, comparable
                        // data and parameters. Each EAN item and parameter receives a MobileId if
                        // it has none.
                        dto.Data = new TaskCommandDataDto(c.EanListItemsCollection?.Select(ToDtoEanListItem)?.ToList(),
                            c.ComparableData?.Select(ToDtoEanListItem)?.ToList(),
                            c.AdditionalParameters?.Select(ToDtoEanAdditionalParameter)?.ToList())
                            {
                            ShouldScanExactEans = c.ShouldScanExactEans,
                            ShouldSendEmailReport = c.ShouldSendEmailReport,
                            ShouldSkipScanner = c.ShouldSkipScanner,
                            ShouldAddNewProducts = c.ShouldAddNewProducts,
                            ScanWithDataBase = c.ScanWithDataBase,
                            ReportEmailDomain = c.ReportEmailDomain,
                            IsList = c.IsList,
                            DescriptionLabel = c.DescriptionLabel,
                            SourceDataUrl = c.SourceDataUrl,
                            SourceFileLastEditDate = c.SourceFileLastEditDate
                            };
                        break;
                    case ApiTaskCommandDuplicate c:
                        // The duplication settings are copied one to one and restored the same way
                        // by ToEntity.
                        dto.Data.DuplicatedCommandId = c.DuplicatedCommandId;
                        dto.Data.DuplicatedCommandGroupId = c.DuplicatedCommandGroupId;
                        dto.Data.DuplicatedItemName = c.DuplicatedItemName;
                        dto.Data.MaxTimes = c.MaxTimes;
                        dto.Data.MinTimes = c.MinTimes;
                        break;
                    // A single form item is stored through AssignNewDetailsData, which marks as
                    // selected each option whose BackendId string equals the command's Answer.
                    case ApiTaskGroupItem c:
                        // Answer is set before AssignNewDetailsData because that method compares
                        // each option with dto.Answer. If the call came first, the comparison
                        // would use the dto's initial Answer.
                        dto.Answer = entity.Answer;
                        AssignNewDetailsData(dto, c);

                        // These fields are written after AssignNewDetailsData because that call
                        // replaces dto.Data.
                        dto.Data.FormFieldId = c.FormFieldId;
                        dto.Data.FormOptionType = (int)c.Type;
                        break;
                    case ApiTaskCommandGroup c:
                        // Nested form fields are rebuilt as child data dtos, each detail with its
                        // options and other properties.
                        dto.Data = new TaskCommandDataDto(c.FormFields?.Select(ff => new TaskCommandDataDto(
                                ff.Details?.Select(det => new FormGroupDetailDto(
                                    det.Options?.Select(o => CreateOptionDto(o)).ToList())
                                {
                                    CanAddOptions = det.CanAddOptions,
                                    Description = det.Description,
                                    HasOnlyOneProcessPath = det.HasOnlyOneProcessPath,
                                    InputId = det.InputId,
                                    InputName = det.InputName,
                                    InputTemplateId = det.InputTemplateId,
                                    InputType = det.InputType,
                                    MaxLength = det.MaxLength,
                                    MaxValue = det.MaxValue,
                                    Name = det.Name,
                                    Placeholder = det.Placeholder,
                                    Required = det.Required,
                                    Value = det.Value
                                }).ToList())
                            {
                                // Field metadata is set on each nested data dto. The options
                                // inside are created with the default selected value.
                                Name = ff.Name,
                                FormFieldId = ff.FormFieldId,
                                Description = ff.Description,
                                FormOptionType = (int)ff.Type
                            }).ToList()
                        );
                        break;
                    case ApiTaskCommandNps c:
                        // AssignNewData marks as selected each option whose BackendId string
                        // equals the command's Answer.
                        AssignNewData(dto, c);
                        break;
                    case ApiTaskCommandOpenAnswer c:
                        // The open question's hint and its own answer text go into the data dto.
                        // The command-level Answer is copied separately below.
                        dto.Data.Hint = c.Hint;
                        dto.Data.Answer = c.Answer;
                        break;
                    case ApiTaskCommandRefund c:
                        // The refund bounds are copied as they are.
                        dto.Data.MinAmount = c.MinAmount;
                        dto.Data.MaxAmount = c.MaxAmount;
                        break;
                    case ApiTaskCommandQuantity c:
                        // Quantity and price settings are copied into the data dto field by field.
                        dto.Data.Quantity = c.Quantity;
                        dto.Data.Unit = c.Unit;
                        dto.Data.CommandQuantityId = c.CommandQuantityId;
                        dto.Data.CommandPriceId = c.CommandPriceId;
                        dto.Data.IsUnitPrice = c.IsUnitPrice;
                        break;
                    case ApiTaskCommandRate c:
                        // Options are written first because AssignNewData replaces dto.Data;
                        // ButtonType then has to be set on the new object.
                        AssignNewData(dto, c);
                        dto.Data.ButtonType = (int)c.ButtonType;
                        break;
                    case ApiTaskCommandScanEan c:
                        // ScanEan builds its data the same way as the EAN list branch, so ToEntity
                        // can restore both types into one list class.
                        dto.Data = new TaskCommandDataDto(c.EanListItemsCollection?.Select(ToDtoEanListItem)?.ToList(),
                            c.ComparableData?.Select(ToDtoEanListItem)?.ToList(),
                            c.AdditionalParameters?.Select(ToDtoEanAdditionalParameter)?.ToList())
                            {
                            ShouldScanExactEans = c.ShouldScanExactEans,
                            ShouldSendEmailReport = c.ShouldSendEmailReport,
                            ShouldSkipScanner = c.ShouldSkipScanner,
                            ShouldAddNewProducts = c.ShouldAddNewProducts,
                            ScanWithDataBase = c.ScanWithDataBase,
                            ReportEmailDomain = c.ReportEmailDomain,
                            IsList = c.IsList,
                            DescriptionLabel = c.DescriptionLabel,
                            SourceDataUrl = c.SourceDataUrl,
                            SourceFileLastEditDate = c.SourceFileLastEditDate
                            };
                        break;
                    case ApiTaskCommandsFooter c:
                        // Name and Description set here are written again after the switch from
                        // entity.Data, which is this same object, so the values agree.
                        dto.Data.Description = c.Description;
                        dto.Data.Name = c.Name;
                        dto.Data.IsStandardEndScreen = c.IsStandardEndScreen;
                        break;
                    case ApiOptionsCommand c:
                        // Any options command not matched by an earlier case stores only its
                        // options and which of them matches its Answer.
                        AssignNewData(dto, c);
                        break;
                    case ApiTrainingKnowledgeTest c:
                        // Questions and each of the five answers are dereferenced directly and
                        // must be present. Only the text and correctness of each answer are
                        // copied, not any MobileId.
                        dto.Data = new TaskCommandDataDto(
                            c.Questions.Select(q => new QuestionDto()
                            {
                                Question = q.Question,
                                QuestionId = q.QuestionId,
                                IsMultiChoiceQuestion = q.IsMultiChoiceQuestion,
                                Answer1 = new AnswerDto
                                {
                                    Answer = q.Answer1.Answer,
                                    IsCorrect = q.Answer1.IsCorrect
                                },
                                Answer2 = new AnswerDto
                                {
                                    Answer = q.Answer2.Answer,
                                    IsCorrect = q.Answer2.IsCorrect
                                },
                                Answer3 = new AnswerDto
                                {
                                    Answer = q.Answer3.Answer,
                                    IsCorrect = q.Answer3.IsCorrect
                                },
                                Answer4 = new AnswerDto
                                {
                                    Answer = q.Answer4.Answer,
                                    IsCorrect = q.Answer4.IsCorrect
                                },
                                Answer5 = new AnswerDto
                                {
                                    Answer = q.Answer5.Answer,
                                    IsCorrect = q.Answer5.IsCorrect
                                }
                            }).ToList());
                        break;
                    case ApiTrainingReadText c:
                        dto.Data.Text = c.Text;
                        break;
                    case ApiTrainingWatchVideo c:
                        // The two video fields and the URL are copied as is.
                        dto.Data.FirstVideo = c.FirstVideo;
                        dto.Data.SecondVideo = c.SecondVideo;
                        dto.Data.VideoUrl = c.VideoUrl;
                        break;
                    case ApiTaskCommandNumber c:
                        // Minimum, maximum and segment id are cast to int for storage.
                        dto.Data.MinFieldValue = (int)c.MinFieldValue;
                        dto.Data.MaxFieldValue = (int)c.MaxFieldValue;
                        dto.Data.HasCommentField = c.HasCommentField;
                        dto.Data.HaccpSegmentId = (int)c.HaccpSegmentId;
                        break;
                    case ApiTaskCommandProductList c:
                        // The whole product list object is stored as JSON text, and ToEntity
                        // restores it by deserializing the same type.
                        dto.Data.JsonObjectSerialize = JsonConvert.SerializeObject(c);
                        break;
                    case ApiTaskCommandSummary _:
                        break;
                }
            }

            // entity.Data is read only when it is set, since the switch above allowed a null
            // Data.
            dto.Data.IsRatingCommand = entity.IsRatingCommand;
            if (entity.Data != null)
            {
                // OptionType stores Data.CommandType. ToEntity later uses it for Data.CommandType
                // and as the fallback when Type is 0.
                dto.Data.OptionType = (int)entity.Data.CommandType;
                dto.Data.Name = entity.Data.Name;
                dto.Data.Description = entity.Data.Description;
                dto.Data.CommentField = entity.Data.CommentField;
                dto.Data.IsOptional = entity.Data.IsOptional;
                dto.Data.IsCompleted = entity.Data.IsCompleted;
                dto.Data.IsUploaded = entity.Data.IsUploaded;
                dto.Data.MobileId = entity.Data.MobileId;
            }
            // A data dto still without a local id, for example because entity.Data was null or had
            // no MobileId, gets a new Guid string here.
            if (string.IsNullOrEmpty(dto.Data.MobileId))
            {
                dto.Data.MobileId = Guid.NewGuid().ToString();
            }
            // Only the DateTime part is compared, so two dates with the same clock time but
            // different offsets leave the dto date as it was.
            if (dto.LastEditDate.DateTime != entity.LastEditDate.DateTime)
            {
                dto.LastEditDate = entity.LastEditDate;
            }
            if (entity.Data != null && dto.Data.LastEditDate.DateTime != entity.Data.LastEditDate.DateTime)
            {
                dto.Data.LastEditDate = entity.Data.LastEditDate;
            }

            // These identity fields feed the (CommandId, LocationId) match in Store and the
            // CommandId check in GetToRemove.
            dto.CommandId = entity.CommandId;
            dto.TaskId = entity.TaskId;
            dto.LocationId = entity.LocationId;
            dto.CommandGroupId = entity.CommandGroupId;
            dto.HasAdditionalComment = entity.HasAdditionalComment;
            dto.Answer = entity.Answer;
            dto.DuplicateCommandId = entity.DuplicateCommandId;
            dto.IsRequired = entity.IsRequired;
            // Type keeps the entity-level command type. ToEntity reads it first and falls back to
            // OptionType only when it is 0.
            dto.Type = (int)entity.CommandType;
            dto.IsUploaded = entity.IsUploaded;
            dto.IsCompleted = entity.IsCompleted;
            dto.MobileId = entity.MobileId;
            // An entity without a MobileId gets a new one here. For a command that Store treats as
            // new, this id is replaced again before the insert.
            if (string.IsNullOrEmpty(entity.MobileId))
            {
                dto.MobileId = Guid.NewGuid().ToString();
            }
            return dto;
        }

        private void SerializeObject()
        {
        }

        /// <summary>
        /// EnsureMobileDatabaseIdIsSet is applied after MobileId is set from the Guid string.
        /// </summary>
        private EanAdditionalParameterDto ToDtoEanAdditionalParameter(EanAdditionalParameter arg)
        {
            var dto = new EanAdditionalParameterDto()
            {
                Id = arg.Id,
                MobileId = arg.MobileId.ToString(),
                Name = arg.Name,
                Needed = arg.Needed,
                Obligatory = arg.Obligatory,
                Type = (byte)arg.Type
            };
            dto.MobileId = dto.EnsureMobileDatabaseIdIsSet();
            return dto;
        }

        /// <summary>
        /// Converts an EAN item for storage, converting nested parameters and creating a local id
        /// only when the item has none. A null parameter list is passed to the constructor as null.
        /// </summary>
        private EanListItemDto ToDtoEanListItem(EanListItem o)
        {
            var eanItem = new EanListItemDto(o.AdditionalParameters?.Select(ToDtoEanAdditionalParameter)?.ToList())
            {
                MobileId = o.MobileId,
                BackendId = o.BackendId,
                Ean = o.Ean,
                ProductId = o.ProductId,
                ProductName = o.ProductName
            };
            if (string.IsNullOrEmpty(eanItem.MobileId))
            {
                eanItem.MobileId = Guid.NewGuid().ToString();
            }
            return eanItem;
        }

        /// <summary>
        /// Replaces dto.Data entirely with the converted details, so data fields must be set after
        /// this call. For example, an Answer of "42" marks the option whose BackendId is 42 as
        /// selected and leaves every other option unselected.
        /// </summary>
        private void AssignNewDetailsData(TaskCommandDto dto,
            ApiTaskGroupItem apiTaskGroupItem)
        {
            dto.Data = new TaskCommandDataDto(apiTaskGroupItem.Details?.Select(d => new FormGroupDetailDto(
                d.Options?.Select(o => CreateOptionDto(o, dto.Answer == o.BackendId.ToString())).ToList())
                {
                    CanAddOptions = d.CanAddOptions,
                    Description = d.Description,
                    HasOnlyOneProcessPath = d.HasOnlyOneProcessPath,
                    InputId = d.InputId,
                    InputName = d.InputName,
                    InputTemplateId = d.InputTemplateId,
                    InputType = d.InputType,
                    MaxLength = d.MaxLength,
                    MaxValue = d.MaxValue,
                    Name = d.Name,
                    Placeholder = d.Placeholder,
                    Required = d.Required,
                    Value = d.Value
                }).ToList());
        }

        /// <summary>
        /// Uses the options command's own Answer, not the command-level Answer that the group-item
        /// path uses. A null Options list builds a data dto from null. As with
        /// AssignNewDetailsData, the previous data object is discarded.
        /// </summary>
        private void AssignNewData(TaskCommandDto dto, ApiOptionsCommand apiOptionsCommand)
        {
            dto.Data = new TaskCommandDataDto(apiOptionsCommand.Options?
                .Select(o => CreateOptionDto(o, o.BackendId.ToString() == apiOptionsCommand.Answer)).ToList());
        }

        /// <summary>
        /// selected defaults to false, so options copied from group fields are never marked as
        /// chosen.
        /// </summary>
        private OptionDto CreateOptionDto(Option o, bool selected = false)
        {
            // A missing option MobileId is filled through EnsureMobileDatabaseIdIsSet. All other
            // fields are copied as they are.
            return new OptionDto
            {
                MobileId = o.EnsureMobileDatabaseIdIsSet(),
                Label = o.Label,
                MappingValue = o.MappingValue,
                IsSelected = selected,
                AssignedCommandId = o.AssignedCommandId,
                BackendId = o.BackendId
            };
        }
        

        private Option CreateOption(OptionDto o)
        {
            // IsSelected is not carried back, so a rebuilt Option holds no selection state. The
            // stored choice reaches the entity only through the command's Answer.
            return new Option()
            {
                AssignedCommandId = o.AssignedCommandId,
                Label = o.Label,
                MobileId = o.EnsureMobileDatabaseIdIsSet(),
                BackendId = o.BackendId,
                MappingValue = o.MappingValue
            };
        }

        ApiTaskGroupItem CreateDetailsData(TaskCommandDataDto f)
        {
            return new ApiTaskGroupItem()
            {
                Type = (FormItemCommandType)(byte)f.FormOptionType,
                FormFieldId = f.FormFieldId,
                Name = f.Name,
                Description = f.Description,
                Details = GetDetails(f.Details),
                MobileId = f.EnsureMobileDatabaseIdIsSet()
            };
        }

        TaskCommandDataDto CreateData(ApiTaskGroupItem ff)
        {
            return new TaskCommandDataDto(ff.Details?.Select(det => new FormGroupDetailDto(
                    det.Options?.Select(o => CreateOptionDto(o)).ToList())).ToList())
            {
                Name = ff.Name,
                FormFieldId = ff.FormFieldId,
                Description = ff.Description,
                FormOptionType = (int)ff.Type
            };
        }
    }
}
