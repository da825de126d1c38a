using Cybelio.Depends4Net.Data;

namespace Cybelio.Depends4Net.Win.Types
{
    public class AssemblyDataList : BindingComponent<AssemblyData>
    {
    }
}
