/*
 * Runs a four-function calculator window. The digit, separator, sign and backspace handlers edit
 * the text in screen. The +, -, x and / handlers parse that text into a, echo it with the operator
 * in label, store the operator in action and reset screen to "0". The = handler applies action to
 * a and the current screen value, shows the result and sets olddata, so the next digit, separator
 * or backspace first restores a blank entry. Number pad keys go through Window_KeyUp to the same
 * handlers, so keyboard and buttons share one state.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WpfApplication2
{
    /// <summary>
    /// Interaction logic for WpfApplication2.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// 1 once the current entry holds a decimal separator, 0 otherwise; point_Click reads it to
        /// refuse a second one.
        /// </summary>
        private int checkComa;
        /// <summary>
        /// Left operand, parsed from the screen when an operator button is pressed; = leaves it
        /// unchanged, so a second = reuses it.
        /// </summary>
        private float a;
        /// <summary>
        /// Result of the last =, kept only to be written back to the screen.
        /// </summary>
        private float b;
        /// <summary>
        /// Pending operator as "+", "-", "x" or "/"; null after start or C, in which case =
        /// computes nothing.
        /// </summary>
        private string action;
        private bool znak = true;
        /// <summary>
        /// True right after =, so the shown result is treated as finished and the next entry key
        /// replaces it instead of appending to it.
        /// </summary>
        private bool olddata;

        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empties the screen only when it reads exactly "0", so the first digit replaces the
        /// placeholder; "-0", or "0" followed by the separator, is left alone and digits append to
        /// it.
        /// </summary>
        private void CheckForZero()
        {
            if (screen.Text == "0")
            {
                screen.Clear();
            }
        }

        /// <summary>
        /// Called first by every entry handler: after = it resets the screen to "0" and clears
        /// label and checkComa, then drops the flag so it acts only once.
        /// </summary>
        private void CheckOldData()
        {
            if (olddata)
            {
                screen.Text = "0";
                label.Content = "";
                checkComa = 0;
            }
            olddata = false;
        }

        /// <summary>
        /// Resets the entry, the label and the pending operator; a is not touched, and the next
        /// operator overwrites it.
        /// </summary>
        private void clear_Click(object sender, RoutedEventArgs e)
        {
            screen.Text= "0";
            label.Content = "";
            checkComa = 0;
            action = null;
        }

        /// <summary>
        /// Every digit handler follows one order: CheckOldData may reset the screen to "0", then
        /// CheckForZero clears it, so after = a digit starts a new number. Example: result "5",
        /// press 7, and the screen goes "0", then "", then "7".
        /// </summary>
        private void zero_Click(object sender, RoutedEventArgs e)
        {
            CheckOldData();
            CheckForZero();
            // Caps the entry at 10 characters, counting a minus sign and the separator; the int is
            // appended through string concatenation.
            if(screen.Text.Length < 10)
            {
                screen.Text = screen.Text + 0;
            }
        }

        private void one_Click(object sender, RoutedEventArgs e)
        {
            CheckOldData();
            CheckForZero();
            if (screen.Text.Length < 10)
            {
                screen.Text = screen.Text + 1;
            }
        }

        private void two_Click(object sender, RoutedEventArgs e)
        {
            CheckOldData();
            CheckForZero();
            if(screen.Text.Length < 10)
            {
                screen.Text = screen.Text + 2;
            }
        }

        private void three_Click(object sender, RoutedEventArgs e)
        {
            CheckOldData();
            CheckForZero();
            if (screen.Text.Length < 10)
            {
                screen.Text = screen.Text + 3;
            }
        }

        private void four_Click(object sender, RoutedEventArgs e)
        {
            CheckOldData();
            CheckForZero();
            if (screen.Text.Length < 10)
            {
                screen.Text = screen.Text + 4;
            }        
        }

        private void five_Click(object sender, RoutedEventArgs e)
        {
            CheckOldData();
            CheckForZero();
            if (screen.Text.Length < 10)
            {
                screen.Text = screen.Text + 5;
            }        
        }

        private void six_Click(object sender, RoutedEventArgs e)
        {
            CheckOldData();
            CheckForZero();
            if (screen.Text.Length < 10)
            {
                screen.Text = screen.Text + 6;
            }
        }

        private void seven_Click(object sender, RoutedEventArgs e)
        {
            CheckOldData();
            CheckForZero();
            if (screen.Text.Length < 10)
            {
                screen.Text = screen.Text + 7;
            }         
        }

        private void eight_Click(object sender, RoutedEventArgs e)
        {
            CheckOldData();
            CheckForZero();
            if (screen.Text.Length < 10)
            {
                screen.Text = screen.Text + 8;
            }        
        }

        private void nine_Click(object sender, RoutedEventArgs e)
        {
            CheckOldData();
            CheckForZero();
            if (screen.Text.Length < 10)
            {
                screen.Text = screen.Text + 9;
            }
        }

        private void point_Click(object sender, RoutedEventArgs e)
        {
            CheckOldData();
            // Below 9 characters, so at least one digit still fits after the separator under the
            // 10-character digit cap. CheckForZero is not called, so "0" becomes "0" followed by
            // the separator.
            if(screen.Text.Length < 9)
            {
                // The comma button writes the culture's decimal separator, which float.Parse reads.
                // A second comma is ignored. The flag is reset only by clear, by an operator, by
                // backspace once the comma is gone, or when a new entry starts after "=".
                if (checkComa == 0)
                {
                    screen.Text = screen.Text + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                }
                checkComa = 1;
            }
        }

        private void backspace_Click(object sender, RoutedEventArgs e)
        {
            // After = this first resets the screen to "0", so backspace wipes a result rather than
            // trimming it.
            CheckOldData();
            string strNew = "";
            int i = 0;
            // Drops the last character. A single remaining digit, not counting a leading minus
            // sign, becomes "0" instead of an empty screen or a bare "-".
            if (screen.Text.TrimStart('-').Length > 1)
            {
                while (i < screen.Text.Length - 1)
                {
                    strNew = strNew + screen.Text[i];
                    i++;
                }
                screen.Text = strNew;
            }
            else
            {
                screen.Text = "0";
            }
            // Rechecks the whole text: with a comma separator, "1,5" keeps the flag set, while
            // "1," trimmed to "1" clears it and allows a new separator.
            if (!screen.Text.Contains(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator))
            {
                checkComa = 0;
            }
        }

        private void eqwal_Click(object sender, RoutedEventArgs e)
        {
            // If no operator has been pressed since the start or C, action is null and no case
            // matches, so "=" only marks the screen as old data.
            switch (action)
            {
                case "+":
                    // Parsing uses the current culture, matching the separator point_Click writes.
                    // Example: a = 2, screen "3", result 5; pressing = again gives 2 + 5 = 7
                    // because a is unchanged.
                    b = a + float.Parse(screen.Text);
                    label.Content += screen.Text + " =";
                    // b.ToString() may use exponent form for very large or small values, and the
                    // result text is not held to the 10-character entry cap.
                    screen.Text = b.ToString();
                    break;

                case "-":
                    b = a - float.Parse(screen.Text);
                    label.Content += screen.Text + " =";
                    screen.Text = b.ToString();
                    break;

                case "x":
                    b = a * float.Parse(screen.Text);
                    label.Content += screen.Text + " =";
                    screen.Text = b.ToString();
                    break;

                case "/":
                    // Float division by zero does not throw; it yields infinity or NaN, which then
                    // shows on the screen.
                    b = a / float.Parse(screen.Text);
                    label.Content += screen.Text + " =";
                    screen.Text = b.ToString();
                    break;
            }
            // Set even when action is null, so the next entry key starts over.
            olddata = true;
        }

        private void minus_Click(object sender, RoutedEventArgs e)
        {
            // An operator does not evaluate a pending one: after 2 + 3, pressing - sets a to 3 and
            // the 2 is discarded.
            a = float.Parse(screen.Text);
            label.Content = screen.Text + " - ";
            screen.Text = "0";
            action = "-";
            checkComa = 0;
            // Cleared so the next digit appends to the "0" instead of running CheckOldData, which
            // would wipe the label just written.
            olddata = false;
        }

        private void multi_Click(object sender, RoutedEventArgs e)
        {
            a = float.Parse(screen.Text);
            label.Content = screen.Text + " x ";
            screen.Text = "0";
            action = "x";
            checkComa = 0;
            olddata = false;
        }

        private void division_Click(object sender, RoutedEventArgs e)
        {
            a = float.Parse(screen.Text);
            label.Content = screen.Text + " / ";
            screen.Text = "0";
            action = "/";
            checkComa = 0;
            olddata = false;
        }

        private void plus_minus_Click(object sender, RoutedEventArgs e)
        {
            // The sign is read from the text every time, so the value left in znak from an earlier
            // call has no effect. NaN gets no sign, as float.Parse would not read "-NaN".
            znak = !screen.Text.StartsWith("-");
            if (znak && screen.Text != float.NaN.ToString())
            {
                screen.Text = "-" + screen.Text;
                znak = false;
            }
            else if (!znak)
            {
                // Only the leading sign goes; a result such as "-1E-05" keeps its exponent's minus.
                screen.Text = screen.Text.Substring(1);
                znak = true;
            }
        }        

        private void plus_Click(object sender, RoutedEventArgs e)
        {
            a = float.Parse(screen.Text);
            label.Content = screen.Text + " + ";
            screen.Text = "0";
            action = "+";
            checkComa = 0;
            olddata = false;
        }

        /// <summary>
        /// Only number pad keys, Escape, Backspace and Return are mapped; top-row digits and other
        /// keys fall through. KeyEventArgs derives from RoutedEventArgs, so it is passed straight
        /// to the click handlers.
        /// </summary>
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.NumPad0:
                    zero_Click(sender, e);
                    break;
                case Key.NumPad1:
                    one_Click(sender, e);
                    break;
                case Key.NumPad2:
                    two_Click(sender, e);
                    break;
                case Key.NumPad3:
                    three_Click(sender, e);
                    break;
                case Key.NumPad4:
                    four_Click(sender, e);
                    break;
                case Key.NumPad5:
                    five_Click(sender, e);
                    break;
                case Key.NumPad6:
                    six_Click(sender, e);
                    break;
                case Key.NumPad7:
                    seven_Click(sender, e);
                    break;
                case Key.NumPad8:
                    eight_Click(sender, e);
                    break;
                case Key.NumPad9:
                    nine_Click(sender, e);
                    break;
                case Key.Escape:
                    clear_Click(sender, e);
                    break;
                case Key.Back:
                    backspace_Click(sender, e);
                    break;
                case Key.Decimal:
                    point_Click(sender, e);
                    break;
                case Key.Add:
                    plus_Click(sender, e);
                    break;
                case Key.Subtract:
                    minus_Click(sender, e);
                    break;
                case Key.Multiply:
                    multi_Click(sender, e);
                    break;
                case Key.Divide:
                    division_Click(sender, e);
                    break;
                case Key.Return:
                    eqwal_Click(sender, e);
                    break;
            }
        }
    }
}
