namespace fenbebex
{
	/// <summary>
	/// A combo box entry: the text shown and the value behind it (DisplayMember "Text", ValueMember
	/// "Value").
	/// </summary>
	public class ComboItem<TText, TValue>
	{
		public ComboItem(TText text, TValue value)
		{
			Text = text;
			Value = value;
		}

		public TText Text { get; private set; }

		public TValue Value { get; private set; }
	}
}
