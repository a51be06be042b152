/*
 * Steps the spinner between standard baud rates by setting Increment to the gap to the next listed
 * rate before each base step.
 */
using System.Windows.Forms;

namespace com.selraren
{
	public class BaudRateNumericUpDown: NumericUpDown
	{
		private readonly decimal[] steps =
		{
			600, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200
		};

		public override void UpButton()
		{
			// Past 115200 the step falls back to 100.
			base.Increment = 100;

			for (int i = 0; i < steps.Length; i++)
			{
				if (Value < steps[i])
				{
					// From 10000, Increment becomes 9200, landing on 19200.
					base.Increment = steps[i] - Value;
					break;
				}
			}

			base.UpButton();
		}

		public override void DownButton()
		{
			base.Increment = 100;

			for (int i = steps.Length - 1; i >= 0; i--)
			{
				if (Value > steps[i])
				{
					base.Increment = Value - steps[i];
					break;
				}
			}
			
			base.DownButton();
		}
	}
}
