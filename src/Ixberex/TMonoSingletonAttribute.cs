using System;

namespace Ixberex
{
    /// <summary>
    /// Hierarchy path ("[Root]/Name") of the GameObject that carries a TMonoSingleton.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TMonoSingletonAttribute : Attribute
    {
        private string m_Path;

        public TMonoSingletonAttribute(string path)
        {
            m_Path = path;
        }

        public string path
        {
            get { return m_Path; }
        }
    }
}
