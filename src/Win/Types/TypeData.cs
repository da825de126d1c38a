/*
 * A named data item standing for one type within an assembly.
 */
namespace Cybelio.Depends4Net.Win.Types
{
    public class TypeData : NamedData
    {
    }
}
