/*
 * Loads an assembly and its transitive references into one flat list. Each full name gets one
 * entry, linked to its references and to its first referrer.
 */
using Cybelio.Depends4Net.Data;
using Cybelio.Depends4Net.Utils.Assemblies;

namespace Cybelio.Depends4Net.Win.Types
{
    public class AssemblyDataList : BindingComponent<AssemblyData>
    {
        public AssemblyData Open(string fileName)
        {
            AssemblyInfo assemblyInfo = new AssemblyInfo(fileName);
            // Reading the file before clearing keeps the old contents if the AssemblyInfo
            // construction throws.
            Clear();
            return add(assemblyInfo, null);
        }

        AssemblyData add(AssemblyInfo assemblyInfo, AssemblyData loadedBy)
        {
            foreach (AssemblyData loaded in Items)
            {
                if (loaded.DisplayName == assemblyInfo.AssemblyName.FullName)
                {
                    return loaded;
                }
            }
            AssemblyData assemblyData = new AssemblyData(assemblyInfo);
            assemblyData.FirstLoadedBy = loadedBy;
            // Added before recursing, so a reference cycle finds this entry in the scan and stops.
            // Example: A references B and C, and B references C. The list becomes A, B, C, and C's
            // FirstLoadedBy is B.
            Add(assemblyData);
            if (assemblyInfo.Found)
            {
                foreach (string typeName in assemblyInfo.GetTypeNames())
                {
                    TypeData typeData = new TypeData();
                    typeData.Name = typeName;
                    assemblyData.Types.Add(typeData);
                }
                foreach (AssemblyInfo referencedAssembly in assemblyInfo.GetReferencedAssemblies())
                {
                    assemblyData.ReferencedAssemblies.Add(add(referencedAssembly, assemblyData));
                }
            }
            return assemblyData;
        }
    }
}
