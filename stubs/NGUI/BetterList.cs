// Replacement for NGUI (outside UI library): BetterList (NGUI's growable list; adding and walking it).
using System.Collections.Generic;

public class BetterList<T>
{
	List<T> mItems = new List<T>();

	public void Add(T item)
	{
		mItems.Add(item);
	}

	public IEnumerator<T> GetEnumerator()
	{
		return mItems.GetEnumerator();
	}
}
