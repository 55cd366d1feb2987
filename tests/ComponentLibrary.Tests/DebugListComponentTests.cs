/*
 * xUnit checks of DebugListComponent: the title's count and colour, the list it shows, the
 * errors-only box filtering that list and restoring it, how one row cell renders a trace and an
 * error, and the empty cases for both constructors. Each test builds its own component, sharing
 * only two log fixtures.
 */
using System.Collections.Generic;
using ComponentLibrary.Models;
using ComponentLibrary.Views;
using Xamarin.Forms;
using Xunit;

namespace ComponentLibrary.Tests
{
    public class DebugListComponentTests
    {
        readonly PLogRecupItem trace = new PLogRecupItem(PTypeLog.TRACE, "Démarrage", "v1");
        /// <summary>
        /// Built without a detail text, so its row shows an empty detail label, as the third test
        /// checks.
        /// </summary>
        readonly PLogRecupItem erreur = new PLogRecupItem(PTypeLog.ERREUR, "Connexion refusée");

        [Fact]
        public void AfficheLesLogsSousLeTitre()
        {
            var component = new DebugListComponent(new List<PLogRecupItem> { trace, erreur, trace });
            var titre = component.FindByName<Label>("DebugTitleLabel");

            // One error among three logs gives a count of 1 and a red title; with no error the
            // last test expects black.
            Assert.Equal("1 anomalie(s) détectée(s)", titre.Text);
            Assert.Equal(Color.Red, titre.TextColor);
            Assert.Equal(new[] { trace, erreur, trace }, component.FindByName<CollectionView>("LogListCollectionView").ItemsSource);
        }

        [Fact]
        public void UniquementLesErreursFiltreLaListe()
        {
            var component = new DebugListComponent(new List<PLogRecupItem> { trace, erreur });
            var liste = component.FindByName<CollectionView>("LogListCollectionView");
            var caseErreurs = component.FindByName<CheckBox>("ErreurCheckAndLabel");

            caseErreurs.IsChecked = true;
            Assert.Equal(new[] { erreur }, liste.ItemsSource);

            // Unticking brings back every log in its first order, not just the traces.
            caseErreurs.IsChecked = false;
            Assert.Equal(new[] { trace, erreur }, liste.ItemsSource);
        }

        [Fact]
        public void UneLigneAfficheLeLogDansSaCouleur()
        {
            var component = new DebugListComponent(new List<PLogRecupItem> { trace, erreur });
            var cell = (DebugListCell)component.FindByName<CollectionView>("LogListCollectionView").ItemTemplate.CreateContent();
            var libelle = cell.FindByName<Label>("LibelleLog");
            var libelleSup = cell.FindByName<Label>("LibelleSupLog");

            // The same cell is rebound twice, so each assert also checks that rebinding replaces
            // the previous item's text and colours.
            cell.BindingContext = trace;
            Assert.Equal("Démarrage", libelle.Text);
            Assert.Equal("v1", libelleSup.Text);
            Assert.Equal(Color.Black, libelleSup.TextColor);

            cell.BindingContext = erreur;
            Assert.Equal("Connexion refusée", libelle.Text);
            Assert.Equal("", libelleSup.Text);
            // Both labels of an error row turn LightCoral, while a trace row keeps its detail
            // black.
            Assert.Equal(Color.LightCoral, libelle.TextColor);
            Assert.Equal(Color.LightCoral, libelleSup.TextColor);
        }

        [Fact]
        public void SansLogAfficheLaVueVide()
        {
            var component = new DebugListComponent(new List<PLogRecupItem>());
            var titre = component.FindByName<Label>("DebugTitleLabel");
            var liste = component.FindByName<CollectionView>("LogListCollectionView");

            Assert.Equal("0 anomalie(s) détectée(s)", titre.Text);
            Assert.Equal(Color.Black, titre.TextColor);
            Assert.Empty(liste.ItemsSource);
            Assert.Equal("Aucune donnée à afficher", ((Label)liste.EmptyView).Text);

            // The parameterless constructor behaves as an empty log list.
            var parDefaut = new DebugListComponent();
            Assert.Equal("0 anomalie(s) détectée(s)", parDefaut.FindByName<Label>("DebugTitleLabel").Text);
            Assert.Empty(parDefaut.FindByName<CollectionView>("LogListCollectionView").ItemsSource);
        }
    }
}
