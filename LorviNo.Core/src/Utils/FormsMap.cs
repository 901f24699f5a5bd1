using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Networking.Models.Responses.Tasks.Command;

namespace LorviNo.Core.Utils
{
    /// <summary>
    /// A form step becomes a group whose sub-steps are the inputs of its fields: a number input a
    /// number step bounded by its maximum, any other input an open answer with its placeholder as
    /// the hint.
    /// </summary>
    public class FormsMap : Profile
    {
        public FormsMap()
        {
            CreateMap<ApiTaskCommandForm, TaskCommandGroupPresentationModel>()
                .ForMember(m => m.SubprocessCommands, o => o.MapFrom(form => ToSubprocessCommands(form)));
        }

        private static IList<BaseTaskCommandPresentationModel> ToSubprocessCommands(ApiTaskCommandForm form)
        {
            return (form.FormFields ?? new List<ApiTaskGroupItem>())
                .SelectMany(field => (field.Details ?? new List<FormGroupDetail>()).Select(detail => ToSubprocessCommand(field, detail)))
                .ToList();
        }

        private static BaseTaskCommandPresentationModel ToSubprocessCommand(ApiTaskGroupItem field, FormGroupDetail detail)
        {
            BaseTaskCommandPresentationModel model = detail.InputType == "number"
                ? new TaskCommandNumberPresentationModel { MaxFieldValue = detail.MaxValue ?? int.MaxValue, CommandType = CommandType.Number }
                : new TaskCommandOpenAnswerPresentationModel { Hint = detail.Placeholder, CommandType = CommandType.OpenQuestion };

            model.CommandId = field.BackendId;
            model.MobileId = field.MobileId;
            model.GroupName = field.Name;
            model.Name = detail.Name;
            model.Description = detail.Description;
            model.IsRequired = detail.Required;
            model.Answer = detail.Value;
            return model;
        }
    }
}
