// STAND-IN for the host program's drawing entity kinds (the order of Hi_ReadFromDwy's working set).
namespace RevitEnum
{
    public enum EM_DrawKind
    {
        enim_line,
        enim_polyline,
        enim_hatch,
        enim_text,
        enim_mtext,
        enim_dim
    }
}
