/*
 * Tracks a number being typed as text, with flags for a fraction slash, a decimal point, a second
 * decimal point, an exponent 'E' and the sign, which is kept out of text. LoadInput sets text and
 * rebuilds every flag from a string, and AppendChar and DeleteCharacter update them one key at a
 * time. TrySetText checks a value against the current keyboard input's content type before loading
 * it, and TryGetValue uses the flags to choose how to split text for double.Parse.
 */
using System;
using UnityEngine;

public class NumericInputState
{
	public bool IsFraction;

	public bool HasDecimalPoint;

	public bool HasMultipleDecimals;

	public bool HasExponent;

	public bool IsPositive;

	public bool TryGetValue(out double number)
	{
		number = 0.0;
		bool flag;

        // Empty text, as left by the input "-", returns true with zero before any sign is applied.
        if (text == "" || this.text == StringDecoder.dsr("Ew=="))
        {
            return true;
        }

		flag = true;
		number = 0.0;

		try
		{
			if (this.HasExponent)
			{
				string[] array = this.text.Split(new char[]
				{
					'E'
				});
				// With both flags set, the slash may come before or after the E: "1/2E3" gives 0.5
				// × 10^3 = 500, while "3E2/4" gives 3 × 10^2 / 4 = 75.
				if (this.IsFraction)
				{
					string[] array2 = array[0].Split(new char[]
					{
						'/'
					});
					if (array2.Length == 2)
					{
						number = double.Parse(array2[0]) / double.Parse(array2[1]) * Math.Pow(10.0, double.Parse(array[1]));
					}
					else
					{
						string[] array3 = array[1].Split(new char[]
						{
							'/'
						});
						number = double.Parse(array[0]) * Math.Pow(10.0, double.Parse(array3[0])) / double.Parse(array3[1]);
					}
				}
				else
				{
					number = double.Parse(array[0]) * Math.Pow(10.0, double.Parse(array[1]));
				}
			}
			else if (this.IsFraction)
			{
				string[] array4 = this.text.Split(new char[]
				{
					'/'
				});
				number = double.Parse(array4[0]) / double.Parse(array4[1]);
			}
			else
			{
				number = double.Parse(this.text);
			}
		}
		catch (Exception)
		{
			// On a parse failure the result is 1E-08, which is still negated below for negative
			// input, and false is returned.
			flag = false;
			number = 1E-08;
		}
		if (!this.IsPositive)
		{
			number = number * -1.0;
		}
		return flag;
	}

	public void LoadInput(string startText)
	{
		IsFraction = false;
		HasDecimalPoint = false;
		HasMultipleDecimals = false;
		HasExponent = false;
		IsPositive = true;
		text = startText;
		if (startText != "")
		{
			// Only a leading minus counts as the sign, and it is removed so the flags and the
			// parsing see just the magnitude.
			if (startText[0] == '-')
			{
				IsPositive = false;
				text = startText.Remove(0, 1);
			}
			foreach (char c in text)
			{
				if (c == '/')
				{
					IsFraction = true;
				}
				if (c == '.')
				{
					if (HasDecimalPoint)
					{
						HasMultipleDecimals = true;
					}
					HasDecimalPoint = true;
				}
				if (c == 'E')
				{
					HasExponent = true;
				}
			}
		}
	}

	public static bool TryParseValue(string value, out double number)
	{
		// A null value makes LoadInput throw, so false is returned with number left at 1E-08.
		number = 1E-08;
		try
		{
			NumericInputState stringNumberSym = new NumericInputState();
			stringNumberSym.LoadInput(value);
			return stringNumberSym.TryGetValue(out number);
		}
		catch (Exception)
		{
			return false;
		}
	}

	private void DeleteCharacter()
	{
		if (this.text != "")
		{
			switch (this.text[this.text.Length - 1])
			{
			case '.':
				if (!this.HasMultipleDecimals)
				{
					this.HasDecimalPoint = false;
				}
				this.HasMultipleDecimals = false;
                break;
			case '/':
				this.IsFraction = false;
                break;
			case 'E':
				this.HasExponent = false;
                break;
			}
			this.text = this.text.Remove(this.text.Length - 1, 1);
		}
	}

	public NumericInputState()
	{
		this.text = "";
		this.IsFraction = false;
		this.HasDecimalPoint = false;
		this.HasMultipleDecimals = false;
		this.HasExponent = false;
		this.IsPositive = true;
	}

	public string text { get; set; }

	public string AppendChar(char addChar)
	{
		int num = (int)addChar;
		// Codes 48 to 57 are the digits '0' to '9', which are always appended. 46 is '.', 47 is
		// '/', 69 is 'E', and 115 is 's', which deletes the last character; every other character
		// is ignored.
		if (num > 47 && num < 58)
		{
			this.text += addChar.ToString();
		}
		else
		{
			switch (num)
			{
			case 46:
				// A second point is accepted only once the text is a fraction, for the
				// denominator, and a first point is refused once an exponent is present.
				if (this.HasDecimalPoint)
				{
					if (this.IsFraction && !this.HasMultipleDecimals)
					{
						this.text += addChar.ToString();
						this.HasMultipleDecimals = true;
					}
				}
				else if (!this.HasExponent)
				{
					this.text += addChar.ToString();
					this.HasDecimalPoint = true;
				}
				break;
			case 47:
				if (!this.IsFraction)
				{
					this.text += addChar.ToString();
					this.IsFraction = true;
				}
				break;
			case 69:
				if (!this.HasExponent)
				{
					this.text += addChar.ToString();
					this.HasExponent = true;
				}
				break;
			default:
				if (num == 115)
				{
					this.DeleteCharacter();
				}
				break;
			}
		}
		if (this.IsPositive)
		{
			return this.text;
		}
		else
		{
			// Because text holds no sign, negative values are returned with the StringDecoder.dsq
			// string in front.
			return StringDecoder.dsq("zg==") + this.text;
		}
	}

	public bool TrySetText(string value)
	{
		if (value == "")
		{
			this.text = "";
			this.IsFraction = false;
			this.HasDecimalPoint = false;
			this.HasMultipleDecimals = false;
			this.HasExponent = false;
			this.IsPositive = true;
			return true;
		}
		// Non-empty values read their content-type flags from
		// KeyboardManager.keyboardManager.currentInput. A value that fails the integer check still
		// falls through to the decimal check.
		if (KeyboardManager.keyboardManager.currentInput.isContentTypeInteger)
		{
			int num = 0;
			if (int.TryParse(value, out num))
			{
				if (KeyboardManager.keyboardManager.currentInput.isContentTypePositive && num < 0)
				{
					return false;
				}
				this.LoadInput(value);
				return true;
			}
		}
		if (KeyboardManager.keyboardManager.currentInput.isContentTypeDecimal)
		{
			double num2 = 0.0;
			if (double.TryParse(value, out num2))
			{
				if (KeyboardManager.keyboardManager.currentInput.isContentTypePositive && num2 < 0.0)
				{
					return false;
				}
				this.LoadInput(value);
				return true;
			}
		}
		return false;
	}
}
