/*
 * A drop-down list of colours that draws a swatch beside each colour's name. It lists the opaque
 * named colours; setting SelectedColor selects the entry of the same ARGB value, adding the colour
 * when it is not listed yet.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ListViewSPRAIControl;

public class CoolColorComboBox : ComboBox
{
    public CoolColorComboBox()
    {
        DropDownStyle = ComboBoxStyle.DropDownList;
        DrawMode = DrawMode.OwnerDrawFixed;
        foreach (KnownColor Known in Enum.GetValues(typeof(KnownColor)))
        {
            Color Item = Color.FromKnownColor(Known);
            if (!Item.IsSystemColor && Item.A == 255)
            {
                Items.Add(Item);
            }
        }
    }

    public Color SelectedColor
    {
        get
        {
            return SelectedItem is Color Item ? Item : Color.Empty;
        }
        set
        {
            int Index = Items.Cast<Color>().ToList().FindIndex(c => c.ToArgb() == value.ToArgb());
            SelectedIndex = Index < 0 ? Items.Add(value) : Index;
        }
    }

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
        e.DrawBackground();
        if (e.Index >= 0)
        {
            Color Item = (Color)Items[e.Index];
            Rectangle Swatch = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 24, e.Bounds.Height - 5);
            using (SolidBrush Brush = new SolidBrush(Item))
            {
                e.Graphics.FillRectangle(Brush, Swatch);
            }
            e.Graphics.DrawRectangle(Pens.Black, Swatch);
            string Name = Item.IsNamedColor ? Item.Name : "#" + (Item.ToArgb() & 0xFFFFFF).ToString("X6");
            TextRenderer.DrawText(e.Graphics, Name, e.Font, new Point(Swatch.Right + 4, e.Bounds.Y), e.ForeColor);
        }
        e.DrawFocusRectangle();
    }
}
