// TEMPORARY compile placeholder (issue 3)
namespace Zalnoro.Utility.CslAppInstanceManager
{
    public partial class ClsAppInstanceManager
    {
        public static void Init(string name) { throw new System.NotImplementedException(); }
    }
}
