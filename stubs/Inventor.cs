// Stand-in for Inventor's automation objects: what the plug-in reads.
namespace Inventor
{
    public class Application { public Document ActiveDocument; }

    public class Document { public string FullFileName; }
}
