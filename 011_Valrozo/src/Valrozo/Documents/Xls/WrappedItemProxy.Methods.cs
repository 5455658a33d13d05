/*
 * Routes every IWorksheetProperties accessor method to the WrappedItemProxy member it reads or
 * writes, with no conversion or checks. System is imported for the DateTime used by Timestamp and
 * Deadline. The methods are explicit implementations, so they can be reached only through an
 * IWorksheetProperties reference. They are not grouped by setting, so a getter and its setter can
 * sit far apart. Three methods write the Weight member, so check each body, not the method name,
 * before relying on a pairing.
 */
using System;

namespace Valrozo.Documents.Xls
{
    /// <summary>The settings of <see cref="WrappedItemProxy"/> as <see cref="IWorksheetProperties"/> declares them (getter and setter methods).</summary>
    internal partial class WrappedItemProxy
    {
        /// <summary>
        /// The setter for IsLocked; its getter is near the end.
        /// </summary>
        void IWorksheetProperties.IsLocked(bool value)
        {
            this.IsLocked = value;
        }
        Alignment4 IWorksheetProperties.Mode()
        {
            return this.Mode;
        }
        void IWorksheetProperties.Mode(Alignment4 value)
        {
            this.Mode = value;
        }
        bool IWorksheetProperties.IsVisible()
        {
            return this.IsVisible;
        }
        FileKind IWorksheetProperties.Style()
        {
            return this.Style;
        }
        void IWorksheetProperties.Style(FileKind value)
        {
            this.Style = value;
        }
        CellRange IWorksheetProperties.Target()
        {
            return this.Target;
        }
        void IWorksheetProperties.Target(CellRange value)
        {
            this.Target = value;
        }
        string IWorksheetProperties.Title()
        {
            return this.Title;
        }
        void IWorksheetProperties.Title(string value)
        {
            this.Title = value;
        }
        string IWorksheetProperties.Subtitle()
        {
            return this.Subtitle;
        }
        void IWorksheetProperties.Subtitle(string value)
        {
            this.Subtitle = value;
        }
        AlertStyleKind IWorksheetProperties.Alignment()
        {
            return this.Alignment;
        }
        void IWorksheetProperties.Alignment(AlertStyleKind value)
        {
            this.Alignment = value;
        }
        /// <summary>
        /// Timestamp() and Deadline(DateTime) each use their own member. Their partners, Deadline()
        /// and Timestamp(DateTime), come further down.
        /// </summary>
        DateTime IWorksheetProperties.Timestamp()
        {
            return this.Timestamp;
        }
        void IWorksheetProperties.Deadline(DateTime value)
        {
            this.Deadline = value;
        }
        string IWorksheetProperties.Caption()
        {
            return this.Caption;
        }
        void IWorksheetProperties.Caption(string value)
        {
            this.Caption = value;
        }
        /// <summary>
        /// The setter for IsVisible; its getter is higher up.
        /// </summary>
        void IWorksheetProperties.IsVisible(bool value)
        {
            this.IsVisible = value;
        }
        bool IWorksheetProperties.IsEnabled()
        {
            return this.IsEnabled;
        }
        void IWorksheetProperties.IsEnabled(bool value)
        {
            this.IsEnabled = value;
        }
        bool IWorksheetProperties.IsReadOnly()
        {
            return this.IsReadOnly;
        }
        void IWorksheetProperties.IsReadOnly(bool value)
        {
            this.IsReadOnly = value;
        }
        bool IWorksheetProperties.IsSelected()
        {
            return this.IsSelected;
        }
        void IWorksheetProperties.IsSelected(bool value)
        {
            this.IsSelected = value;
        }
        bool IWorksheetProperties.IsExpanded()
        {
            return this.IsExpanded;
        }
        void IWorksheetProperties.IsExpanded(bool value)
        {
            this.IsExpanded = value;
        }
        /// <summary>
        /// The array itself is stored and returned, not copied, so element changes made by either
        /// side show on the other.
        /// </summary>
        string[] IWorksheetProperties.Tags()
        {
            return this.Tags;
        }
        void IWorksheetProperties.Tags(string[] value)
        {
            this.Tags = value;
        }
        /// <summary>
        /// Priority has only a getter here, and it reads Priority, not Weight.
        /// </summary>
        int IWorksheetProperties.Priority()
        {
            return this.Priority;
        }
        /// <summary>
        /// Weight(int) and SetLevel(int) both write Weight, so after SetLevel(3), Weight() returns
        /// 3.
        /// </summary>
        void IWorksheetProperties.Weight(int value)
        {
            this.Weight = value;
        }
        string IWorksheetProperties.Label()
        {
            return this.Label;
        }
        void IWorksheetProperties.Label(string value)
        {
            this.Label = value;
        }
        string IWorksheetProperties.Description()
        {
            return this.Description;
        }
        void IWorksheetProperties.Description(string value)
        {
            this.Description = value;
        }
        int IWorksheetProperties.Weight()
        {
            return this.Weight;
        }
        DateTime IWorksheetProperties.Deadline()
        {
            return this.Deadline;
        }
        void IWorksheetProperties.Timestamp(DateTime value)
        {
            this.Timestamp = value;
        }
        string IWorksheetProperties.Note()
        {
            return this.Note;
        }
        void IWorksheetProperties.Note(string value)
        {
            this.Note = value;
        }
        bool IWorksheetProperties.IsLocked()
        {
            return this.IsLocked;
        }
        bool IWorksheetProperties.IsHidden()
        {
            return this.IsHidden;
        }
        void IWorksheetProperties.IsHidden(bool value)
        {
            this.IsHidden = value;
        }
        /// <summary>
        /// Writes Weight, the same member that Weight(int) writes.
        /// </summary>
        void IWorksheetProperties.SetLevel(int value)
        {
            this.Weight = value;
        }
    }
}
