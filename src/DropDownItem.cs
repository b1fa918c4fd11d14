namespace TELRAVIK.UpdateWizard.UpdateView
{
    /// <summary>
    /// ComboBox entry: shows its text and carries the number the options store.
    /// </summary>
    public class DropDownItem
    {
        private readonly string text;

        public DropDownItem(string text, int number)
        {
            this.text = text;
            this.Number = number;
        }

        public int Number { get; private set; }

        public override string ToString()
        {
            return this.text;
        }
    }
}
