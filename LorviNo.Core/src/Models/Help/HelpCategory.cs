/*
 * Help category holding an observable list of help items. The copy constructor builds a new
 * category whose items are new HelpItem copies.
 */
using System.Collections.Generic;
using System.Linq;
using MvvmCross.ViewModels;


namespace LorviNo.Core.Models.Help
{
    public class HelpCategory : AbstractHelpItem
    {
        private string _categoryTitle;
        private int _id;

        public HelpCategory()
        {
            HelpItems = new MvxObservableCollection<HelpItem>();
        }

        public HelpCategory(HelpCategory category) : this()
        {
            // Id is not copied, so the copy's Id and ReturnId are 0.
            CategoryTitle = category.CategoryTitle;
            HelpItems.AddRange(category.HelpItems.Select(pi => new HelpItem(pi)));
        }

        public string CategoryTitle
        {
            get => _categoryTitle;
            set
            {
                _categoryTitle = value;
                OnPropertyChanged(nameof(CategoryTitle));
            }
        }

        public int Id
        {
            get => _id;
            set { _id = value; }
        }

        public int ItemsCount
        {
            // Counted on every read. No PropertyChanged is raised for it when items are added.
            get => HelpItems.Count();
        }

        public MvxObservableCollection<HelpItem> HelpItems { get; }

        public override int ReturnId()
        {
            return Id;
        }
    }
}
