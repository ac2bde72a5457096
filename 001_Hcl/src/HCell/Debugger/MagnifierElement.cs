/*
 * Rows for a debugging magnifier view. The base user control exposes an ElementName dependency
 * property and is its own data context. The two subclasses each hide one of the markup's value
 * editors and paint the remaining editor yellow when its value differs from the value it last
 * recorded, and transparent when it is the same. Each subclass keeps that last value in its own
 * "old" field.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Diagnostics.CodeAnalysis;

namespace HCell.Debugger
{
    public partial class MagnifierElement : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Registered with an empty-string default, so the name shows as blank until it is set.
        /// </summary>
        public static readonly DependencyProperty ElementNameProperty =
            DependencyProperty.Register("ElementName", typeof(string), typeof(MagnifierElement),
                new PropertyMetadata(string.Empty));

        public string ElementName
        {
            get { return (string)GetValue(ElementNameProperty); }
            set { SetValue(ElementNameProperty, value); }
        }

        /// <summary>
        /// DataContext is set to the control itself so that bindings in its markup resolve against
        /// its own properties, such as ElementName. The PART_ controls exist once
        /// InitializeComponent has run, which is why the subclasses touch them only after base().
        /// </summary>
        public MagnifierElement()
        {
            InitializeComponent();
            DataContext = this;
        }
    }

    public class UIStringElement : MagnifierElement
    {
        /// <summary>
        /// The last text recorded. Each handler compares against it and then overwrites it.
        /// </summary>
        private string old = "";
        public UIStringElement()
            : base()
        {
            PART_ValueBool.Visibility = Visibility.Collapsed;
            PART_ValueString.TextChanged += PART_ValueString_TextChanged;
            PART_ValueString.TextInput += PART_ValueString_TextInput;
        }
        

        /// <summary>
        /// Because old is updated on every event, the highlight shows only the most recent change.
        /// For example, with old "a", text "ab" turns yellow and old becomes "ab", and a later
        /// event with "ab" unchanged turns it transparent.
        /// </summary>
        void PART_ValueString_TextInput(object sender, TextCompositionEventArgs e)
        {
            if (PART_ValueString.Text != old)
            {
                PART_ValueString.Background = Brushes.Yellow;
            }
            else
            {
                PART_ValueString.Background = Brushes.Transparent;
            }
            old = PART_ValueString.Text;
        }

        void PART_ValueString_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (PART_ValueString.Text != old)
            {
                PART_ValueString.Background = Brushes.Yellow;
            }
            else
            {
                PART_ValueString.Background = Brushes.Transparent;
            }
            old = PART_ValueString.Text;
        }

        /// <summary>
        /// Subscribed in the constructor, so every change to the text, whether typed or set in
        /// code, recolours the box against old.
        /// </summary>
        void PART_ValueString_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (PART_ValueString.Text != old)
            {
                PART_ValueString.Background = Brushes.Yellow;
            }
            else
            {
                PART_ValueString.Background = Brushes.Transparent;
            }
            old = PART_ValueString.Text;
        }

        /// <summary>
        /// Assigning Text raises TextChanged when s differs from the current text, and that handler
        /// recolours against old before this method records s. The comparison made before the
        /// assignment looks at the text already in the box, not at s.
        /// </summary>
        public void SetText(string s)
        {
            if (PART_ValueString.Text != old)
            {
                PART_ValueString.Background = Brushes.Yellow;
            }
            else
            {
                PART_ValueString.Background = Brushes.Transparent;
            }
            PART_ValueString.Text = s;
            old = PART_ValueString.Text;
        }


    }

    public class UIBoolElement : MagnifierElement
    {
        /// <summary>
        /// The last value passed to SetRadioBool. DontCare leaves it unchanged.
        /// </summary>
        private bool old = false;
        public UIBoolElement()
            : base()
        {
            this.PART_ValueString.Visibility = Visibility.Collapsed;

            PART_BoolTrue.Checked += PART_BoolTrue_Checked;
            PART_BoolFalse.Checked += PART_BoolFalse_Checked;

        }

        void PART_BoolFalse_Checked(object sender, RoutedEventArgs e)
        {
        }

        void PART_BoolTrue_Checked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Sets the two radio buttons to opposite states, then paints the value area yellow if b
        /// differs from the previous call's value. For example, with old false, SetRadioBool(true)
        /// turns it yellow, and a second SetRadioBool(true) turns it transparent.
        /// </summary>
        public void SetRadioBool(bool b)
        {
            if (b == true)
            {
                PART_BoolTrue.IsChecked = true;
                PART_BoolFalse.IsChecked = false;
            }
            else
            {
                PART_BoolTrue.IsChecked = false;
                PART_BoolFalse.IsChecked = true;
            }
            if (old != b)
            {
                PART_ValueBool.Background = Brushes.Yellow;
                old = false;
            }
            else
            {
                PART_ValueBool.Background = Brushes.Transparent;
                old = false;
            }
            old = b;

        }

        /// <summary>
        /// Unchecks both radio buttons and the used check box, leaving the background colour and
        /// old unchanged.
        /// </summary>
        public void DontCare()
        {
            PART_BoolTrue.IsChecked = false;
            PART_BoolFalse.IsChecked = false;
            PART_CheckUsed.IsChecked = false;
        }
    }
}
