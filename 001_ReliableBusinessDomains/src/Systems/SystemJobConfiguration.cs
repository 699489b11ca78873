/*
 * Derives a system job's file locations from the path of its descriptors file. That path is either
 * given directly or looked up through the accessor by system id. All properties come from one
 * parse at construction. The job directory is the parent of the folder that holds the descriptors
 * file, and an ArgumentException during parsing turns every path into an empty string.
 */
using System;
using System.IO;

namespace Reliable.BusinessDomains.Systems
{
    public class SystemJobConfiguration
    {
        public SystemJobConfiguration(ISystemConfigurationAccessor systemConfigurationAccessor, int systemId)
        {
            Id = systemId;
            var path = systemConfigurationAccessor.GetDescriptorsFileFullPath(systemId);
            ParseAllPathsFromDescriptorsPath(path);
        }

        public SystemJobConfiguration(string descriptorsPath, int systemId)
        {
            Id = systemId;
            ParseAllPathsFromDescriptorsPath(descriptorsPath);
 
        }

        public string DescriptorPath { get; private set; }
        public int Id { get; }
        public string JobDirectory { get; private set; }
        public string JobFilePath { get; private set; }
        public string JobLabel { get; private set; }
        public string PicFolder { get; private set; }

        /// <summary>
        /// Example: C:\jobs\A\desc\Job1.dsc gives JobDirectory C:\jobs\A\, PicFolder
        /// C:\jobs\A\pic\, JobLabel Job1 and JobFilePath C:\jobs\A\Job1.ini.
        /// </summary>
        private void ParseAllPathsFromDescriptorsPath(string descriptorsPath)
        {
            // A null path becomes empty here. The path calls below then throw an ArgumentException
            // or ArgumentNullException, and the catch turns that into all-empty properties.
            DescriptorPath = descriptorsPath??string.Empty;
            try
            {
                var folderPath = Path.GetDirectoryName(DescriptorPath);
                // A backslash is appended so that both directory strings end in a separator.
                JobDirectory = Directory.GetParent(folderPath).FullName + @"\";
                PicFolder = Path.Combine(JobDirectory, "pic") + @"\";
                JobLabel = Path.GetFileNameWithoutExtension(DescriptorPath);
                JobFilePath = Path.Combine(JobDirectory, JobLabel + ".ini");
            }
            catch(ArgumentException)
            {
                DescriptorPath = string.Empty;
                JobDirectory = string.Empty;
                PicFolder = string.Empty;
                JobLabel = string.Empty;
                JobFilePath = string.Empty;
            }
        }
    }
}
