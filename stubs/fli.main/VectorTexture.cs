// Stand-in for the FLI library's VectorTexture control, which no registry serves.
// NUI_Window only names two of them and switches their Visibility; the picture stays a blank placeholder.
using System.Windows.Controls;

namespace FLI_Main.Controls
{
    public class VectorTexture : Control
    {
    }
}
