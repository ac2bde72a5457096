/*
 * Reuses the shape text fill solid brush updater unchanged, so the widget reflects the solid
 * colour of the text brush set.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Widgets;

using Hcl.Define;

using HclDefineModule = Hcl.Define;
using HclEngineWrapperModule = Hcl.EngineWrapper;

namespace Hcl.Updater.Format
{
    class TextFillColorListUpdater : Shape.TextFillSolidBrushUpdater
    {

    }

}
