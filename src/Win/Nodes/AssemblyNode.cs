/*
 * Builds the tree view of one assembly. Each AssemblyNode owns a Referenced Assemblies folder and
 * a Types folder, which start empty and are filled from the node's AssemblyData when BeforeExpand
 * runs. Each folder is filled only once, guarded by an empty child list. Each referenced assembly
 * becomes a new AssemblyNode with its own folders, so the tree grows only as deep as it is
 * expanded.
 */
using Cybelio.Depends4Net.Win.Types;

namespace Cybelio.Depends4Net.Win.Nodes
{
    public class AssemblyNode : NamedNode
    {
        AssembliesNode assembliesNode;
        TypesNode typesNode;

        public AssemblyNode()
        {
            Initialize();
        }

        public AssemblyNode(AssemblyData assemblyData)
            : base(assemblyData)
        {
            Initialize();
        }

        /// <summary>
        /// Both folders are added as children at once, so the node has children before its contents
        /// are loaded.
        /// </summary>
        void Initialize( ) 
        {
            assembliesNode = new AssembliesNode();
            Nodes.Add(assembliesNode);
            typesNode = new TypesNode();
            Nodes.Add(typesNode);

        }

        public override void BeforeExpand()
        {
            assembliesNode.CreateNodesForReferencedAssemblies();
            typesNode.CreateNodesForTypes();
        }

    }

    public class AssembliesNode : BaseNode
    {
        public AssembliesNode()
            : base("Referenced Assemblies")
        {
        }

        public AssemblyNode ParentAssemblyNode
        {
            get
            {
                // Null when this folder is detached or sits under another kind of node.
                return Parent as AssemblyNode;
            }
        }


        public void CreateNodesForReferencedAssemblies()
        {
            if ( ParentAssemblyNode != null)
            {
                AssemblyData assemblyData = ParentAssemblyNode.Element as AssemblyData;
                // The Count check makes repeated expansion a no-op. A node without AssemblyData,
                // such as one made by the parameterless constructor, stays empty.
                if (assemblyData != null && this.Nodes.Count == 0)
                {
                    var referencedAssemblies = assemblyData.ReferencedAssemblies;
                    foreach (var referencedAssembly in referencedAssemblies)
                    {
                        AssemblyNode assemblyNode = new AssemblyNode( referencedAssembly );
                        Nodes.Add(assemblyNode);
                    }

                }
            }
        }
    }

    public class TypesNode : BaseNode
    {
        public TypesNode()
            : base("Types")
        {
        }

        public void CreateNodesForTypes()
        {
            AssemblyNode parentAssemblyNode = Parent as AssemblyNode;
            if (parentAssemblyNode != null)
            {
                AssemblyData assemblyData = parentAssemblyNode.Element as AssemblyData;
                if (assemblyData != null && Nodes.Count == 0)
                {
                    foreach (TypeData typeData in assemblyData.Types)
                    {
                        Nodes.Add(new NamedNode(typeData));
                    }
                }
            }
        }
    }
}
