/*
 * Maps a task command's runtime type to an Android layout resource by naming convention, resolving
 * the name against the app package's resources at runtime. FindLayoutId and FindLayoudIdCollapsed
 * each check a per-type cache, then build a layout name from the class name and resolve it with
 * GetIdentifier. Only successful lookups are cached, and a miss falls back to a fixed default
 * layout.
 */
using System;
using System.Collections.Generic;

using LorviNo.Core.Models.Tasks.Command;

namespace LorviNo.Droid.Adapters
{
    public class CommandsLayoutsFinder : ICommandsLayoutFinder
    {
        private const string LayoutBaseName = "item";
        private const string LayoudEndCollapsed = "collapsed";
        private const int DefaultCollapsed = Resource.Layout.item_collapsed_default;

        /// <summary>
        /// Read once at construction, so MainApplication.AppContext must already be set when this
        /// finder is created.
        /// </summary>
        private readonly string ApplicationPackageName;
        /// <summary>
        /// Expanded and collapsed layouts are cached separately because one command type resolves
        /// to two different layout ids.
        /// </summary>
        private readonly Dictionary<Type, int> _layoutIdCache = new Dictionary<Type, int>();
        private readonly Dictionary<Type, int> _layoutIdCacheCollapsed = new Dictionary<Type, int>();

        public CommandsLayoutsFinder()
        {
            this.ApplicationPackageName = MainApplication.AppContext.PackageName;
        }

        public int FindLayoudIdCollapsed(BaseTaskCommand command)
        {
            // Commands using the default collapsed appearance skip lookup and caching and always
            // get DefaultCollapsed.
            if (!command.HasDefaultCollapsedApperance)
            {
                var commandType = command.GetType();
                if (this._layoutIdCacheCollapsed.TryGetValue(commandType, out var cachedLayoutId))
                {
                    return cachedLayoutId;
                }

                var layoutId = ResolveCollapsedLayoutNameFromClassName(commandType);

                // GetIdentifier returns 0 when no resource has that name, so misses are never
                // cached and are looked up again on every call.
                if (layoutId > 0)
                {
                    this._layoutIdCacheCollapsed.TryAdd(commandType, layoutId);
                    return layoutId;
                }
            }

            return DefaultCollapsed;
        }

        public int FindLayoutId(BaseTaskCommand command)
        {
            var commandType = command.GetType();
            if (this._layoutIdCache.TryGetValue(commandType, out var cachedLayoutId))
            {
                return cachedLayoutId;
            }

            var layoutId = ResolveLayoutNameFromClassName(commandType);

            if (layoutId > 0)
            {
                this._layoutIdCache.TryAdd(commandType, layoutId);
                return layoutId;
            }

            return Resource.Layout.item_command_ohd;
        }

        private int ResolveCollapsedLayoutNameFromClassName(Type type)
        {
            // For a type named TaskCommandCount this builds "item_task_command_count_collapsed".
            var layoutName = LayoutBaseName + NameToLayoutFormat(type.Name) + "_" + LayoudEndCollapsed;

            return MainApplication.AppContext.Resources.GetIdentifier(layoutName, "layout", this.ApplicationPackageName);
        }

        private int ResolveLayoutNameFromClassName(Type type)
        {
            var layoutName = LayoutBaseName + NameToLayoutFormat(type.Name);

            return MainApplication.AppContext.Resources.GetIdentifier(layoutName, "layout", this.ApplicationPackageName);
        }

        private string NameToLayoutFormat(string inStr)
        {
            var sb = new System.Text.StringBuilder();
            foreach (var currChar in inStr)
            {
                // Each uppercase letter becomes an underscore plus its lowercase form, so
                // "TaskCommandCount" gives "_task_command_count", and that leading underscore
                // separates it from the "item" prefix.
                if (char.IsUpper(currChar))
                {
                    sb.Append("_");
                    sb.Append(char.ToLower(currChar));
                }
                else
                {
                    sb.Append(currChar);
                }
            }

            return sb.ToString();
        }
    }
}
