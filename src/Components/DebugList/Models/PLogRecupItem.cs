/*
 * Holds one read-only log entry: its type, main message, optional extra message (empty by default)
 * and a display color derived from the type.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ComponentLibrary.Models
{
    public class PLogRecupItem
    {
        public PTypeLog Type { get; private set; }
        public string MessageLog { get; private set; }
        public string MessageSup { get; private set; }
        public Color Couleur { get; private set; }

        /// <summary>
        /// générère un message de type log.
        /// </summary>
        public PLogRecupItem(PTypeLog pType, string pMessageLog, string pMessageSup = "")
        {
            Type = pType;
            MessageLog = pMessageLog;
            MessageSup = pMessageSup;

            // ERREUR entries show in LightCoral, and TRACE entries show in black.
            Couleur = Type == PTypeLog.ERREUR ? Color.LightCoral : Color.Black;
        }
    }

    public enum PTypeLog
    {
        TRACE = 0,
        ERREUR = 1
    }
}
