/*
 * Holds what is known about one assembly for binding and display: its identity and location,
 * copied from an AssemblyInfo, plus lists of referenced assemblies and type names. Those lists
 * start empty and are filled by the loader. The settable properties raise change notification only
 * when the value actually differs. AssemblyName and the two lists are exposed read-only.
 */
using System.ComponentModel;
using Cybelio.Depends4Net.Utils.Assemblies;
using System.Reflection;

namespace Cybelio.Depends4Net.Win.Types
{
    public class AssemblyData : NamedData
    {
        bool found;
        string location;
        string displayName;
        /// <summary>
        /// The entry whose reference first caused this assembly to be loaded; the loader leaves it
        /// null for the root.
        /// </summary>
        AssemblyData firstLoadedBy;
        string manifestModuleName;
        AssemblyName assemblyName;
        BindingList<AssemblyData> referencedAssemblies;
        BindingList<TypeData> types;
        public AssemblyData()
        {
            initialize();
        }

        public AssemblyData(AssemblyInfo assemblyInfo)
        {
            initialize();
            AssignFromAssemblyInfo(assemblyInfo);
        }

        /// <summary>
        /// Every constructor path runs this, so ReferencedAssemblies and Types are never null.
        /// </summary>
        void initialize()
        {
            referencedAssemblies = new BindingList<AssemblyData>();
            types = new BindingList<TypeData>();
        }

        /// <summary>
        /// Only Name goes through its property and can raise notification here; the other fields
        /// are written directly. Name gets the simple name, such as System.Xml, while DisplayName
        /// gets the full name with version, culture and public key token. A null assemblyInfo
        /// throws on the first line, before anything is assigned.
        /// </summary>
        public void AssignFromAssemblyInfo(AssemblyInfo assemblyInfo)
        {
            Name = assemblyInfo.AssemblyName.Name;
            location = assemblyInfo.Location;
            displayName = assemblyInfo.AssemblyName.FullName;
            manifestModuleName = assemblyInfo.ManifestModuleName;
            found = assemblyInfo.Found;
            assemblyName = assemblyInfo.AssemblyName;
        }

        [Bindable(true), Browsable(true)]
        public bool Found
        {
            get
            {
                return found;
            }
            set
            {
                if (found != value)
                {
                    found = value;
                    OnPropertyChanged("Found");
                }
            }
        }

        [Bindable(true), Browsable(true)]
        public string Location
        {
            get
            {
                return location;
            }
            set
            {
                if (location != value)
                {
                    location = value;
                    OnPropertyChanged("Location");
                }
            }
        }

        [Browsable(true), Bindable(true) ]
        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                if (displayName != value)
                {
                    displayName = value;
                    OnPropertyChanged("DisplayName");
                }
            }
        }

        [Browsable(true), Bindable(true)]
        public AssemblyData FirstLoadedBy
        {
            get
            {
                return firstLoadedBy;
            }
            set
            {
                if (firstLoadedBy != value)
                {
                    firstLoadedBy = value;
                    OnPropertyChanged("FirstLoadedBy");
                }
            }
        }

        [Browsable(true), Bindable(true)]
        public AssemblyName AssemblyName
        {
            get
            {
                return assemblyName;
            }
        }

        /// <summary>
        /// The same list instance for the object's lifetime, so bound views see the additions the
        /// loader makes.
        /// </summary>
        [Browsable(true), Bindable(true)]
        public BindingList<AssemblyData> ReferencedAssemblies
        {
            get 
            {
                return referencedAssemblies;
            }
        }

        [Bindable(true),Browsable(true)]
        public BindingList<TypeData> Types
        {
            get
            {
                return types;
            }
        }




    }
}
