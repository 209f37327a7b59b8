/*
 * Choices of serialized form, binary or document; Binary comes first, so it is the zero default
 * value.
 */
namespace NeocronSuite.Plugins.MissionEditor.Services
{
    public enum SerializedFormat
    {
        Binary,
        Document
    }
}
