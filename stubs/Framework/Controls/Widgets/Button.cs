// Stand-in for the maker's UI framework (Talretec.Controls.Widgets): a button; with entries added it is a
// drop-down button whose entries are buttons (or separators) of their own.
using System.Collections.Generic;

namespace Talretec.Controls.Widgets
{
    public enum ButtonStyle
    {
        Text,
        Image,
        ImageAndText,
    }

    public class Button : Widget, ICheckable
    {
        public string Caption { get; set; }

        /// <summary>The checked state of a toggle button.</summary>
        public bool? IsChecked { get; set; }

        public ButtonStyle ButtonStyle { get; set; }

        public object ToolTip { get; set; }

        public Image Image { get; set; }

        /// <summary>The key that picks the entry in its menu.</summary>
        public string AccessKey { get; set; }

        /// <summary>The colour of the caption (a WPF Color, kept as object).</summary>
        public object TextColor { get; private set; }

        /// <summary>The entries of the drop-down, in order.</summary>
        public List<Widget> Children { get; } = new List<Widget>();

        /// <summary>Adds an entry that shows the caption and runs the command of the command list with this name.</summary>
        public void Add(string caption, string commandName)
        {
            Add(caption, commandName, null, null);
        }

        public void Add(string caption, string commandName, Image image, string accessKey)
        {
            Button entry = new Button { Caption = caption, Id = commandName, Image = image, AccessKey = accessKey, Engine = Engine };
            entry.CommandRef = Engine == null ? null : Engine.CommandManager.GetCommand(commandName);
            Add(entry, commandName);
        }

        public void Add(Widget entry, string id)
        {
            if (!string.IsNullOrEmpty(id))
            {
                entry.Id = id;
            }
            entry.Parent = this;
            Children.Add(entry);
        }

        public void Clear()
        {
            Children.Clear();
        }

        public void SetTextColor(System.Windows.Media.Color color)
        {
            TextColor = color;
        }
    }

    public class Separator : Widget
    {
        /// <summary>A separator of a menu (vertical: of a tool bar).</summary>
        public static Widget Create(Engine engine, bool vertical)
        {
            return new Separator { Engine = engine, IsVertical = vertical };
        }

        public bool IsVertical { get; private set; }
    }
}
