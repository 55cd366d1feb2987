/*
 * Grid view that binds its compiled XAML to a view model built from a log list, and asks that view
 * model to redisplay the logs whenever a checkbox changes.
 */
using ComponentLibrary.Models;
using ComponentLibrary.ViewModels;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ComponentLibrary.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DebugListComponent : Grid
    {
        DebugListComponentViewModel viewModel;

        /// <summary>
        /// Used when no logs are given, and passes an empty list rather than null.
        /// </summary>
        public DebugListComponent() : this(new List<PLogRecupItem>())
        {
        }


        public DebugListComponent(List<PLogRecupItem> pListeLogs)
        {
            viewModel = new DebugListComponentViewModel(pListeLogs);
            // The context is set before InitializeComponent, so the XAML bindings resolve against
            // this view model.
            this.BindingContext = viewModel;
            InitializeComponent();
            
        }
        private void ErreurCheckAndLabel_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            viewModel.DisplayLogs();
            
        }
    }
}
