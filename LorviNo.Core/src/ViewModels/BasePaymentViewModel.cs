/*
 * Keeps two lists: OriginalPayments, which a subclass fills in LoadPaymentsList, and
 * QueriedPayments, the filtered collection the view binds to. Prepare awaits the load, sets
 * IfAnySearchResults to true and runs the filter once. After that, every SearchQuery assignment
 * runs the filter again. The filtering itself happens in the command from SearchCommandBuilder,
 * which is given this view model.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.ViewModels;
using LorviNo.Core.Commands.Wallet;
using LorviNo.Core.Models.Wallet;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels
{
	public abstract class BasePaymentViewModel : BaseApplicationMvxViewModel<string>
	{
		public BasePaymentViewModel()
		{
			QueriedPayments = new MvxObservableCollection<PaymentsList>();
		}

		public IReadOnlyList<PaymentsList> OriginalPayments { get; set; }
		public MvxObservableCollection<PaymentsList> QueriedPayments { get; }

		private string _searchQuery;
		public string SearchQuery
		{
			get =>  _searchQuery;
			set
			{
				SetProperty(ref _searchQuery, value);
				QueryList();
			}
		}

		private bool _ifAnySearchResults;
		public bool IfAnySearchResults
		{
			get => _ifAnySearchResults;
			set
			{
				_ifAnySearchResults = value;
				RaisePropertyChanged(() => IfAnySearchResults);
			}
		}

		private void QueryList() => FilterCommand.Execute(null);

		/// <summary>
		/// A new command is built each time this property is read, so QueryList always runs a
		/// freshly built command.
		/// </summary>
		public ICommand FilterCommand => new SearchCommandBuilder(this).BuildCommand();

		public override async void Prepare(string parameter)
		{
			await LoadPaymentsList();
			IfAnySearchResults = true;
			QueryList();
		}

		public abstract Task LoadPaymentsList();
	}
}
