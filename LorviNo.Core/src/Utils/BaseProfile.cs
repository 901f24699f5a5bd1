using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Networking;
using LorviNo.Networking.Models.Responses.Tasks;
using LorviNo.Networking.Models.Responses.Tasks.Command;

namespace LorviNo.Core.Utils
{
    /// <summary>
    /// Maps between the server's steps and the presentation models: for every command type of the
    /// dictionary its API data type to and from its model type, each model type onto a copy of
    /// itself, and the step's common fields to and from the base model. A step response becomes
    /// the model registered for its type, so the sub-steps of a group keep their kinds.
    /// </summary>
    public class BaseProfile : Profile
    {
        private readonly Dictionary<CommandType, Type> _dictionary;

        public BaseProfile(Dictionary<CommandType, Type> dictionary)
        {
            _dictionary = dictionary;

            CreateMap<Option, SelectableOption>();
            CreateMap<Option, RateSelectableOption>();
            CreateMap<SelectableOption, Option>().Include<RateSelectableOption, Option>();
            CreateMap<RateSelectableOption, Option>();
            CreateMap<SelectableOption, SelectableOption>().Include<RateSelectableOption, RateSelectableOption>();
            CreateMap<RateSelectableOption, RateSelectableOption>();

            // Name, description and comment hint come with the step's data.
            CreateMap<TaskCommandResponse, BaseTaskCommandPresentationModel>()
                .ConstructUsing((response, context) => CreateModel(response, context))
                .ForMember(m => m.Name, o => o.MapFrom(r => r.Data.Name))
                .ForMember(m => m.Description, o => o.MapFrom(r => r.Data.Description))
                .ForMember(m => m.CommentField, o => o.MapFrom(r => r.Data.CommentField))
                .AfterMap((response, model) => model.Initialized());

            CreateMap<BaseTaskCommandPresentationModel, TaskCommandResponse>()
                .ForMember(r => r.Data, o => o.Ignore());

            var copyMap = CreateMap<BaseTaskCommandPresentationModel, BaseTaskCommandPresentationModel>();
            foreach (var modelType in dictionary.Values.Distinct())
            {
                CreateMap(modelType, modelType);
                copyMap.Include(modelType, modelType);
            }

            foreach (var (apiType, modelType) in dictionary.Select(e => (TaskApiType.GetType(e.Key), e.Value)).Distinct())
            {
                CreateMap(apiType, modelType);
                CreateMap(modelType, apiType);
            }
        }

        /// <summary>
        /// The registered model filled from the step's data; a plain base model for a type with no
        /// registered model or a step without data.
        /// </summary>
        private BaseTaskCommandPresentationModel CreateModel(TaskCommandResponse response, ResolutionContext context)
        {
            if (response.Data == null || !_dictionary.TryGetValue(response.CommandType, out var modelType))
            {
                return new BaseTaskCommandPresentationModel();
            }

            return (BaseTaskCommandPresentationModel)context.Mapper.Map(response.Data, response.Data.GetType(), modelType);
        }
    }
}
