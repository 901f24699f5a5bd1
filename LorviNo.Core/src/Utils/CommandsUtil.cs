/*
 * Turns server task-command responses into TaskCommand objects resolved from Autofac by command
 * type, and maps presentation models back to API and response types with AutoMapper. A static
 * dictionary links command types to presentation model classes. It starts with the Photo entry and
 * is completed by an attribute scan before the two mappers are built from it. The create, copy and
 * map methods all read these shared static mappers and the dictionary. Commands receive their
 * model through a reflective call to an InitBase method on the resolved command.
 */
using AutoMapper;
using MvvmCross;
using System;
using System.Collections.Generic;
using System.Linq;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Networking.Models.Responses.Tasks;
using System.Reflection;
using System.Threading.Tasks;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Extensions.DotNet;
using LorviNo.Core.Services;
using LorviNo.Networking;
using LorviNo.Networking.Models.Responses.Tasks.Command;
using Autofac;

namespace LorviNo.Core.Utils
{
	/// <summary>
	/// Builds task commands from server responses and maps them back. The mappers are static and are
	/// filled by InitT in the background; calls made before that finishes find them null.
	/// </summary>
	public class CommandsUtil : ICommandsUtil
    {
        /// <summary>
        /// Static field initialisers run before this body, so _dictionary already exists here. The
        /// later scan only adds missing keys, so this Photo mapping wins over any attribute that
        /// also claims Photo.
        /// </summary>
        static CommandsUtil()
        {
            _dictionary.Add(CommandType.Photo, typeof(TaskCommandPhotoPresentationModel));
        }

        private static MapperConfiguration _mapperConfiguration;
        private static MapperConfiguration _presentationModelCfg;

        /// <summary>
        /// Built from BaseProfile only; used for the base model, API, response and copy mappings.
        /// </summary>
        private static Mapper map;
        /// <summary>
        /// Also includes FormsMap; used only to map response data into registered presentation
        /// model classes.
        /// </summary>
        private static Mapper _cmdMapper;

        private static IContainer _autoFacContainer;

        /// <summary>
        /// Resolved on first use, since the setup registers the container after this class starts
        /// its background initialisation.
        /// </summary>
        private static IContainer AutoFacContainer => _autoFacContainer ??= Mvx.IoCProvider.Resolve<IContainer>();
        /// <summary>
        /// Only command types present here take the typed mapping path in CreateCommand.
        /// </summary>
        private static readonly Dictionary<CommandType, Type> _dictionary = new();

        public CommandsUtil()
        {
            // Every instance starts its own InitT, which rescans and rebuilds the shared static
            // mappers; because the scan skips existing keys, the dictionary contents stay the
            // same.
            Task.Run(InitT);
        }

        /// <summary>
        /// Create command from response
        /// </summary>
        public TaskCommand CreateCommand(TaskCommandResponse response)
        {
            TaskCommand cmd;

            if (_dictionary.TryGetValue(response.CommandType, out var type))
            {
                try
                {
                    // Maps the payload by its runtime type into the registered model class, then
                    // overlays the common response fields onto that same object.
                    var m = _cmdMapper.Map(response.Data, response.Data.GetType(), type);
                    _cmdMapper.Map(response, m, typeof(TaskCommandResponse), typeof(BaseTaskCommandPresentationModel));

                    if (m is BaseTaskCommandPresentationModel bse)
                    {
                        // CommandType is assigned after Initialized, so the response's value is
                        // the final one.
                        bse.Initialized();
                        bse.CommandType = response.CommandType;
                    }

                    cmd = AutoFacContainer.ResolveKeyed<TaskCommand>(response.CommandType);
                    // A command without a public InitBase throws here; like any mapping or resolve
                    // failure in this block, that ends in the catch.
                    cmd.GetType().GetMethod("InitBase")!.Invoke(cmd, new[] {m});
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    // Any failure on the typed path yields an empty command instead of an
                    // exception for the caller.
                    cmd = new TaskCommandEmpty();
                }
            }
            else
            {
                var presentationModel = map.Map<BaseTaskCommandPresentationModel>(response);
                presentationModel.Initialized();
                presentationModel.CommandType = response.CommandType;

                // Unlike the typed path, a failed resolve here is not caught and reaches the
                // caller.
                cmd = AutoFacContainer.ResolveKeyed<TaskCommand>(response.CommandType);
                try
                {
                    cmd.GetType().GetMethod("InitBase")!.Invoke(cmd, new[] { presentationModel });
                }
                catch (Exception)
                {
                    // If InitBase is missing or throws, the command is initialised through its own
                    // Init instead.
                    cmd.Init(presentationModel);
                }
            }

            // Every returned command, including the empty fallback, starts collapsed.
            cmd.IsExpanded = false;
            return cmd;
        }

        /// <summary>
        /// Map PresentationModel to api response
        /// </summary>
        public ApiTaskCommand Map(BaseTaskCommandPresentationModel presentationModel)
        {
            // TaskApiType picks the API class for the command type; the as cast gives null if the
            // mapped object is not an ApiTaskCommand.
            var type = TaskApiType.GetType(presentationModel.CommandType);
            return map.Map(presentationModel, presentationModel.GetType(), type) as ApiTaskCommand;
        }

        /// <summary>
        /// Map PresentationModel to TaskCommandResponse 
        /// </summary>
        public TaskCommandResponse MapResponse(BaseTaskCommandPresentationModel presentationModel)
        {
            // Common fields come from the base mapping; Data is then replaced with the API command
            // built by Map.
            var res = map.Map<TaskCommandResponse>(presentationModel);
            res.Data = Map(presentationModel);

            return res;
        }

        /// <summary>
        /// Copy command
        /// </summary>
        public TaskCommand CopyCommand<T>(T data) where T : BaseTaskCommandPresentationModel
        {
            var copyData = data.Copy();
            var cmd = AutoFacContainer.ResolveKeyed<TaskCommand>(data.CommandType);
            // Nothing is caught here: a missing InitBase or a failed resolve throws to the caller.
            cmd.GetType().GetMethod("InitBase")!.Invoke(cmd, new object[] { copyData });
            return cmd;
        }

        public T Copy<T>(T data) => map.Map<T>(data);

        /// <summary>
        /// Create command by command type
        /// </summary>
        public TaskCommand CreateCommand(CommandType cmdType)
        {
            // The command is resolved with no presentation model passed to it.
            return AutoFacContainer.ResolveKeyed<TaskCommand>(cmdType);
        }

        private async Task InitT()
        {
            // The scan must finish first so that BaseProfile receives the complete dictionary.
            await FindAllCommandTypes();

            await TaskApiType.WaitForInitialize;

            _mapperConfiguration = new MapperConfiguration(cfg =>
            {
                cfg.AddProfile(new BaseProfile(_dictionary));
            });

            _presentationModelCfg = new MapperConfiguration(cfg =>
            {
                cfg.AddProfile(new BaseProfile(_dictionary));
                cfg.AddProfile(new FormsMap());
            });

            map = new Mapper(_mapperConfiguration);
            _cmdMapper = new Mapper(_presentationModelCfg);
        }

        private Task FindAllCommandTypes()
        {
            return Task.Run(() =>
            {
                // Only the assembly containing this class is scanned, and inherited attributes
                // count too.
                foreach (var type in Assembly.GetExecutingAssembly().GetTypes())
                {
                    if (type.GetCustomAttributes(typeof(TaskCommandPresentationModelAttribute), true) is
                        TaskCommandPresentationModelAttribute[] attributes)
                    {
                        foreach (var attribute in attributes)
                        {
                            // One attribute can list several command types, so one model class can
                            // serve many; when two classes claim a command type, the first one
                            // found keeps it.
                            foreach (var cmdType in attribute.CommandType)
                            {
                                if (!_dictionary.TryGetValue(cmdType, out _))
                                {
                                    _dictionary.Add(cmdType, type);
                                }
                            }
                        }
                    }
                }
            });
        }
    }
}
