using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Cybelio.Depends4Net.Utils.Assemblies
{
    public class AssemblyInfo
    {
        Assembly assembly;
        AssemblyName assemblyName;

        static AssemblyInfo()
        {
            AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += currentDomain_ReflectionOnlyAssemblyResolve;
        }

        public AssemblyInfo(string fileName)
            : this(Assembly.ReflectionOnlyLoadFrom(fileName))
        {
        }

        AssemblyInfo(Assembly assembly)
        {
            this.assembly = assembly;
            assemblyName = assembly.GetName();
        }

        AssemblyInfo(AssemblyName assemblyName)
        {
            this.assemblyName = assemblyName;
        }

        public AssemblyName AssemblyName
        {
            get { return assemblyName; }
        }

        public string Location
        {
            get { return Found ? assembly.Location : null; }
        }

        public string ManifestModuleName
        {
            get { return Found ? assembly.ManifestModule.Name : null; }
        }

        public bool Found
        {
            get { return assembly != null; }
        }

        public AssemblyInfo[] GetReferencedAssemblies()
        {
            AssemblyName[] referencedNames = assembly.GetReferencedAssemblies();
            AssemblyInfo[] referencedAssemblies = new AssemblyInfo[referencedNames.Length];
            for (int i = 0; i < referencedNames.Length; i++)
            {
                Assembly referencedAssembly = resolve(referencedNames[i], assembly);
                referencedAssemblies[i] = referencedAssembly != null ? new AssemblyInfo(referencedAssembly) : new AssemblyInfo(referencedNames[i]);
            }
            return referencedAssemblies;
        }

        public string[] GetTypeNames()
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            List<string> typeNames = new List<string>();
            foreach (Type type in types)
            {
                if (type != null)
                {
                    typeNames.Add(type.FullName);
                }
            }
            return typeNames.ToArray();
        }

        static Assembly resolve(AssemblyName name, Assembly requestingAssembly)
        {
            if (requestingAssembly != null)
            {
                foreach (string extension in new string[] { ".dll", ".exe" })
                {
                    string fileName = Path.Combine(Path.GetDirectoryName(requestingAssembly.Location), name.Name + extension);
                    if (File.Exists(fileName))
                    {
                        return Assembly.ReflectionOnlyLoadFrom(fileName);
                    }
                }
            }
            try
            {
                return Assembly.ReflectionOnlyLoad(name.FullName);
            }
            catch (IOException)
            {
                return null;
            }
        }

        static Assembly currentDomain_ReflectionOnlyAssemblyResolve(object sender, ResolveEventArgs args)
        {
            return resolve(new AssemblyName(args.Name), args.RequestingAssembly);
        }
    }
}
