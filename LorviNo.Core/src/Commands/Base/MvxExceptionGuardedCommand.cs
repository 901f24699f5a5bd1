/*
 * Wraps command delegates, with and without a parameter and in sync and async forms, so that any
 * exception they throw goes to the shared exception guard from service location instead of
 * escaping the command.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using LorviNo.Core.Services;

namespace LorviNo.Core.Commands.Base
{
	public class MvxExceptionGuardedCommand : MvxCommand
	{
		public MvxExceptionGuardedCommand(Action execute) : base(() =>
		{
			try
			{
				execute();
			}
			catch (Exception e)
			{
				ServicesLocation.ExceptionGuard.OnException(e);
			}
		})
		{
		}

		/// <summary>
		/// The async lambda becomes an async void action for MvxCommand, so faults from the awaited
		/// task are caught here and not by the caller.
		/// </summary>
		public MvxExceptionGuardedCommand(Func<Task> toExecute) : base(async () =>
		{
			try
			{
				await toExecute();
			}
			catch (Exception e)
			{
				ServicesLocation.ExceptionGuard.OnException(e);
			}
		})
		{
		}
	}

	public class MvxExceptionGuardedCommand<TItem> : MvxCommand<TItem>
	{
		public MvxExceptionGuardedCommand(Action<TItem> execute) : base(item =>
		{
			try
			{
				execute(item);
			}
			catch (Exception e)
			{
				ServicesLocation.ExceptionGuard.OnException(e);
			}
		})
		{
		}

		public MvxExceptionGuardedCommand(Func<TItem, Task> toExecute) : base(async item =>
		{
			try
			{
				await toExecute(item);
			}
			catch (Exception e)
			{
				ServicesLocation.ExceptionGuard.OnException(e);
			}
		})
		{
		}
	}
}
