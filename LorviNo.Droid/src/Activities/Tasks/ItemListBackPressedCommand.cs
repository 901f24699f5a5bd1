namespace LorviNo.Droid.Activities.Tasks
{
	using System.Threading.Tasks;
	using Base;

	/// <summary>
	/// Item list back pressed command.
	/// </summary>
	public class ItemListBackPressedCommand : IBackPressedCommand
	{

		#region Fields

		private readonly ItemListActivity _itemListActivity;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ItemListBackPressedCommand"/> class.
		/// </summary>
		/// <param name="itemListActivity">Item list activity.</param>
		public ItemListBackPressedCommand(ItemListActivity itemListActivity)
		{
			_itemListActivity = itemListActivity;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Closes the view model itself and reports the press as handled, so the default back
		/// behaviour does not run as well.
		/// </summary>
		public Task<bool> OnBackPressed()
		{
			_itemListActivity.ViewModel.Close();
			return Task.FromResult(true);
		}

		#endregion Methods
	}
}
