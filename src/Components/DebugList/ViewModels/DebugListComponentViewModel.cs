/*
 * Prepares a list of log entries for display. The constructor counts the error entries to set a
 * title and its color, then fills the bindable collection. DisplayLogs rebuilds that collection
 * from the source list, keeping only errors when the filter flag is set. Each property setter
 * raises PropertyChanged so bound views refresh.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using ComponentLibrary.Models;
using Xamarin.Forms;

namespace ComponentLibrary.ViewModels
{
    public class DebugListComponentViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The source list is kept as given, and each refresh builds a new displayed collection
        /// from it.
        /// </summary>
        private List<PLogRecupItem> _listeLogs;
        private ObservableCollection<PLogRecupItem> _listeLogsRefactor;
        private bool _onlyErrorChecked;
        private string _debugTitle;
        private Color _colorTitle;

        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<PLogRecupItem> ListeLogsRefactor
        {
            get { return _listeLogsRefactor; }
            set
            {
                this._listeLogsRefactor = value;
                OnPropertyChanged();
            }
        }

        public bool OnlyErrorChecked
        {
            get { return _onlyErrorChecked; }
            set
            {
                this._onlyErrorChecked = value;
                OnPropertyChanged();
            }
        }

        public string DebugTitle
        {
            get { return _debugTitle; }
            set
            {
                this._debugTitle = value;
                OnPropertyChanged();
            }
        }

        public Color ColorTitle
        {
            get { return _colorTitle; }
            set
            {
                this._colorTitle = value;
                OnPropertyChanged();
            }
        }

        public DebugListComponentViewModel(List<PLogRecupItem> pListeLogs)
        {
            _listeLogs = pListeLogs;

            var nbLogErreur = _listeLogs.Count(item => item.Type == PTypeLog.ERREUR);
            // For example, three ERREUR entries give the title "3 anomalie(s) détectée(s)" in red,
            // and zero gives black.
            DebugTitle = $"{nbLogErreur} anomalie(s) détectée(s)";
            ColorTitle = nbLogErreur > 0 ? Color.Red : Color.Black;

            DisplayLogs();
        }

        /// <summary>
        /// Rafraichit le tableau des logs avec les éléments de la liste _listeLogs.
        /// </summary>
        public void DisplayLogs()
        {
            if (_listeLogs != null)
            {
                // Setting OnlyErrorChecked alone does not refilter, so DisplayLogs must be called
                // afterward for the change to show.
                if (OnlyErrorChecked)
                    ListeLogsRefactor = new ObservableCollection<PLogRecupItem>(_listeLogs.Where(e => e.Type == PTypeLog.ERREUR).ToList());
                else
                    ListeLogsRefactor = new ObservableCollection<PLogRecupItem>(_listeLogs.ToList());
            }
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters pass no argument.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
