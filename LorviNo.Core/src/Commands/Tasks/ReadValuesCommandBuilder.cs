/*
 * Reads prices for a price-reading step through the reader service in one of two ways: non-AI
 * types go through a price read, while the AI type sends the step's expected fuels and fills the
 * step's price list from the result. Both paths end by passing the result to the step's post-scan
 * check.
 */
namespace LorviNo.Core.Commands.Tasks
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;
	using Base;
	using Data.Models;
	using Models.Tasks.Command;
	using Networking.Models.Responses.Tasks.Command;
	using Resources;
	using Services.Rtr;

	public class ReadValuesCommandBuilder : AsyncGuardedCommandBuilder
	{
		private readonly TaskCommandRtr _taskCommandRtr;
		private readonly IRtrReaderService _rtrReaderService;

		public ReadValuesCommandBuilder(
			TaskCommandRtr taskCommandRtr,
			IRtrReaderService rtrReaderService)
		{
			_taskCommandRtr = taskCommandRtr;
			_rtrReaderService = rtrReaderService;
		}

		protected override async Task ExecuteCommandAction()
		{
			if (_taskCommandRtr == null)
			{
				return;
			}

			if (_taskCommandRtr.RtrType != RTRType.Ai)
			{
				_taskCommandRtr.SendButtonText = UserInterface.Rrt_Manually;

				var priceRtr = await _rtrReaderService.GetRtrPriceReadValues(
					_taskCommandRtr.RtrType,
					_taskCommandRtr);

				_taskCommandRtr.CheckAfterScan(priceRtr);
			}
			else
			{
				_taskCommandRtr.SendButtonText = UserInterface.Rtr_Ai;

				// Fuel entries are copied into new items, so only name, type and price bounds are
				// sent to the service.
				var gasolines = new List<FuelItem>();
				foreach (var gasoline in _taskCommandRtr.Gasolines)
				{
					gasolines.Add(new FuelItem
					{
						FuelName = gasoline.FuelName,
						FuelType = gasoline.FuelType,
						FuelPriceMin = gasoline.FuelPriceMin,
						FuelPriceMax = gasoline.FuelPriceMax
					});
				}

				var result = await _rtrReaderService.GetRtrReadValues(gasolines, _taskCommandRtr);

				_taskCommandRtr.Result = result;

				_taskCommandRtr.PetrolPrices.Clear();
				// Only as many prices as there are expected fuels are shown; for example, three
				// fuels and five returned prices give three rows, each taking the step's editable
				// setting.
				foreach (var val in result.Prices.Take(gasolines.Count))
				{
					val.Key.IsEditable = _taskCommandRtr.IsRTREditable;
					_taskCommandRtr.PetrolPrices.Add(val.Key);
				}

				// delay in case the server returns response faster than animation of the recognition finishes
				await Task.Delay(200);

				if (_taskCommandRtr == null)
				{
					return;
				}

				_taskCommandRtr.ScanButtonText = UserInterface.TaskInfoButton_Rtr_Again;
				_taskCommandRtr.CheckAfterScan(result);
			}
		}
	}
}
