/*
 * Code-behind for a Grid used as a list cell, whose compiled XAML layout loads in the constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ComponentLibrary.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DebugListCell : Grid
    {
        public DebugListCell() : base()
        {
            
            InitializeComponent();
            
        }
    }
}
