/*
 * Keeps a fixed-size history of committed entries, oldest at index 0, plus an unsaved
 * CurrentEntry. MovePrevious and StepForward move position over the stored entries, where a
 * position equal to the entry count stands for CurrentEntry, and ReplaceCurrent writes edits into
 * the selected slot. CommitEntry stores the result, either moving a matching entry to the newest
 * slot or appending it, and then resets navigation.
 */
using System.Text;
using UnityEngine;

public class InputHistory
{
	public string CurrentEntry;

	private string[] list;

	private int queueSize;

	private int queueLength;

	private string oldContent;

	private int oldDelPos;

	private int position;

	public string MovePrevious()
	{
		// queueLength never exceeds queueSize, so num is the entry count. With 3 entries, repeated
		// calls move position 3, 2, 1, 0 and then wrap to 3, which returns CurrentEntry.
		int num = (this.queueLength < this.queueSize) ? this.queueLength : this.queueSize;
		if (num == 0)
		{
			return this.CurrentEntry;
		}
		if (this.position > 0)
		{
			this.position--;
		}
		else
		{
			this.position = num;
		}
		if (this.position == num)
		{
			return this.CurrentEntry;
		}
		return this.list[this.position];
	}

	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder(5);
		for (int i = 0; i < this.queueSize - 1; i++)
		{
			stringBuilder.Append(this.list[i]);
			stringBuilder.Append('$');
		}
		stringBuilder.Append(this.list[this.queueSize - 1]);
		return stringBuilder.ToString();
	}

	public InputHistory(int queueSize)
	{
		this.list = new string[queueSize];
		for (int i = 0; i < queueSize; i++)
		{
			this.list[i] = "";
		}
		this.CurrentEntry = "";
		this.oldContent = "";
		this.oldDelPos = -1;
		this.queueSize = queueSize;
		this.queueLength = 0;
		this.position = 0;
	}

	private void QueueInLeft(string newvalue)
	{
		if (this.queueLength < this.queueSize)
		{
			this.list[this.queueLength++] = newvalue;
			return;
		}
		// When the history is full, the oldest entry is dropped: size 3 holding a, b, c plus d
		// gives b, c, d.
		for (int i = 0; i < this.queueSize - 1; i++)
		{
			this.list[i] = this.list[i + 1];
		}
		this.list[this.queueSize - 1] = newvalue;
	}

	public void ReplaceCurrent(string tstr)
	{
		if (tstr != "")
		{
			if (this.position == this.queueLength)
			{
				this.CurrentEntry = tstr;
				return;
			}
			// Empty text is ignored; the slot's text is saved first so CommitEntry can restore it.
			this.oldContent = (string)this.list[this.position].Clone();
			this.oldDelPos = this.position;
			this.list[this.position] = tstr;
		}
	}

	public void CommitEntry()
	{
		string str = this.CurrentEntry;
		if (this.oldDelPos != -1)
		{
			// The edited text is what gets committed, while the slot gets its saved text back, so
			// an edited old entry stays as it was and the edit is stored as its own entry.
			str = this.list[this.oldDelPos];
			if (this.oldContent != this.list[this.oldDelPos])
			{
				this.list[this.oldDelPos] = this.oldContent;
			}
		}
		else if (this.CurrentEntry == "")
		{
			this.ResetList();
			return;
		}
		int num = -1;
		for (int i = 0; i < this.queueSize; i++)
		{
			if (this.list[i] == str)
			{
				num = i;
				break;
			}
		}
		if (num != -1)
		{
			this.MoveData(num);
		}
		else
		{
			this.QueueInLeft(str);
		}
		this.ResetList();
	}

	private void MoveData(int pos)
	{
		string value = this.list[pos];
		// Entries after pos shift left and the moved one becomes the newest: a, b, c with pos 0
		// gives b, c, a.
		if (this.queueLength < this.queueSize)
		{
			for (int i = pos; i < this.queueLength - 1; i++)
			{
				this.list[i] = this.list[i + 1];
			}
			this.list[this.queueLength - 1] = value;
			return;
		}
		for (int j = pos; j < this.queueSize - 1; j++)
		{
			this.list[j] = this.list[j + 1];
		}
		this.list[this.queueSize - 1] = value;
	}

	private void ResetList()
	{
		this.position = this.queueLength;
		this.CurrentEntry = "";
		this.oldDelPos = -1;
		this.oldContent = "";
	}

	public string StepForward()
	{
		int num = (this.queueLength < this.queueSize) ? this.queueLength : this.queueSize;
		if (num == 0)
		{
			return this.CurrentEntry;
		}
		if (this.position <= num - 1)
		{
			this.position++;
		}
		else
		{
			this.position = 0;
		}
		if (this.position == num)
		{
			return this.CurrentEntry;
		}
		return this.list[this.position];
	}

	public void ClearNavigation()
	{
		this.position = this.queueLength;
		this.CurrentEntry = "";
		this.oldDelPos = -1;
		this.oldContent = "";
	}
}
