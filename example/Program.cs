/*
 * Builds a debug list over three logs, one of them an error, and prints the title with its colour
 * and then each row; it then ticks the errors-only box and prints the rows again.
 */
using System;
using System.Collections.Generic;
using ComponentLibrary.Models;
using ComponentLibrary.Views;
using Xamarin.Forms;

var component = new DebugListComponent(new List<PLogRecupItem>
{
    new PLogRecupItem(PTypeLog.TRACE, "Synchronisation lancée", "3 fichiers"),
    new PLogRecupItem(PTypeLog.ERREUR, "Fichier introuvable", "releve.csv"),
    new PLogRecupItem(PTypeLog.TRACE, "Synchronisation terminée")
});
var titre = component.FindByName<Label>("DebugTitleLabel");
Console.WriteLine($"{titre.Text} ({titre.TextColor})");
Afficher();

// Setting IsChecked fires CheckedChanged, which the tests show narrows ItemsSource to the error
// logs.
component.FindByName<CheckBox>("ErreurCheckAndLabel").IsChecked = true;
Console.WriteLine("[x] Uniquement les erreurs");
Afficher();

void Afficher()
{
    var liste = component.FindByName<CollectionView>("LogListCollectionView");
    foreach (var item in liste.ItemsSource)
    {
        // Each row gets a new cell from the template and is bound after it, so the labels read
        // that item's fields.
        var cell = (DebugListCell)liste.ItemTemplate.CreateContent();
        cell.BindingContext = item;
        var libelle = cell.FindByName<Label>("LibelleLog");
        Console.WriteLine($"  {libelle.Text} | {cell.FindByName<Label>("LibelleSupLog").Text} ({libelle.TextColor})");
    }
}
