using System;
using System.Globalization;
using System.IO;
using Zallevia.Applications.FCTArchiveSupport;
using Zallevia.Applications.FCTProjectConverter.Exceptions;

namespace Zallevia.Applications.FCTProjectConverter.FCT
{
	class FCTArchive
	{
		/// <summary>
		/// The name of the FCT source file without extension.
		/// </summary>
		public string Name { get; private set; }
		public FCTProject Project { get; private set; }
		
		private readonly string projectDirectory;
		private readonly string backupDirectory;

		#region Constructors
		
		private FCTArchive(string fileName, string tempDirectory)
		{
			var baseName = Path.GetFileName(fileName);
			var extension = Path.GetExtension(fileName);
			if (baseName != null && extension != null)
			{
				Name = baseName.Substring(0, baseName.Length - extension.Length);
			}

			projectDirectory = Path.Combine(tempDirectory, String.Format(CultureInfo.InvariantCulture, "{0}", Name));
			backupDirectory = Path.Combine(tempDirectory, String.Format(CultureInfo.InvariantCulture, "Backup_{0}", Name));

			// Cleanup possible old stuff
			TryToDeleteDirectory(projectDirectory);
			TryToDeleteDirectory(backupDirectory);

			// Create project directory
			Directory.CreateDirectory(projectDirectory);

			// Create backup directory
			Directory.CreateDirectory(backupDirectory);
		}

		#endregion

		#region Static methods

		public static FCTArchive Open(string fileName, string tempDirectory)
		{
			if (!File.Exists(fileName))
			{
				throw new FileNotFoundException("The FCT archive file could not be found!", fileName);
			}

			var newFCTArchive = new FCTArchive(fileName, tempDirectory);

			// Extract main project file 
			if (!ZipFile.Extract(fileName, newFCTArchive.projectDirectory))
			{
				// Cleanup the temp directory
				newFCTArchive.Close();
				throw new InvalidFCTArchiveException(fileName);
			}

			string xmlProjectFile = null;
			var filelist = Directory.GetFiles(newFCTArchive.projectDirectory);
			foreach (var file in filelist)
			{
				var fi = new FileInfo(file);
				if (fi.Extension.ToUpperInvariant() == ".XML")
				{
					xmlProjectFile = file;
				}
			}

			if (xmlProjectFile != null)
			{
				try
				{
					newFCTArchive.Project = new FCTProject(xmlProjectFile);
				}
				catch (Exception)
				{
					// A project file that can't be read: cleanup the temp directory
					newFCTArchive.Close();
					throw new InvalidFCTArchiveException(fileName);
				}
			}
			else
			{
				// Cleanup the temp directory
				newFCTArchive.Close();
				throw new InvalidFCTArchiveException(fileName);
			}

		    // Component data
		    if (File.Exists(Path.Combine(newFCTArchive.projectDirectory, "TheProject.zip")))
		    {
		        ZipFile.Extract(Path.Combine(newFCTArchive.projectDirectory, "TheProject.zip"), newFCTArchive.projectDirectory);
		        File.Delete(Path.Combine(newFCTArchive.projectDirectory, "TheProject.zip"));
		    }
		    else
		    {
		        // Cleanup the temp directory
		        newFCTArchive.Close();
		        throw new InvalidFCTArchiveException(fileName);
		    }
			
            // check if all component directories exist
		    foreach (var component in newFCTArchive.Project.Components)
		    {
		        DirectoryInfo componentDirectoryInfo;
		        try
		        {
		            componentDirectoryInfo = newFCTArchive.GetComponentDirectory(component);
		        }
		        catch (InvalidDataException)
		        {
		            // Cleanup the temp directory
		            newFCTArchive.Close();
		            throw new InvalidFCTArchiveException(fileName);
		        }
		        if (!componentDirectoryInfo.Exists)
		        {
		             // Cleanup the temp directory
		            newFCTArchive.Close();
		            throw new InvalidFCTArchiveException(fileName);
		        }
		    }

			// Generate a backup project
            CopyDirectory(new DirectoryInfo(newFCTArchive.projectDirectory), new DirectoryInfo(newFCTArchive.backupDirectory));
             
		    return newFCTArchive;
		}
		#endregion

		#region Methods

		/// <summary>
		/// Saves an FCT archive.
		/// </summary>
		/// <param name="fileName">The file name of the FCT archive that has to be saved.</param>
		public void Save(string fileName)
		{
			if (File.Exists(fileName)) File.Delete(fileName);

            // Pack components
		    var destinationZip = Path.Combine(projectDirectory, "TheProject.zip");
            ZipFile.Compress(destinationZip, Path.Combine(projectDirectory, "*.*"), true);

            // Pack project to an FCT Project archive
		    ZipFile.Compress(fileName, destinationZip, false);

            File.Delete(destinationZip);

		    ZipFile.Compress(fileName, Project.FileName, false);
		}

		/// <summary>
		/// Closes an FCT archive. This method disposes the temporary stuff that has been created for usage of the FCT archive instance.
		/// </summary>
		public void Close()
		{
			// Cleanup the temp directory
			TryToDeleteDirectory(projectDirectory);
			TryToDeleteDirectory(backupDirectory);

			Name = string.Empty;
		}

		/// <summary>
		/// Gets the DirectoryInfo object with all information about an FCT component's data files.
		/// </summary>
		/// <param name="fctComponent">An FCT project component.</param>
		/// <returns>A DirectoryInfo</returns>
		public DirectoryInfo GetComponentDirectory(FCTComponent fctComponent)
		{
			var componentFolder = String.Format(CultureInfo.InvariantCulture, 
                @"Hardware\Zallevia\{0}\{1}\", 
                fctComponent.DeviceFamilyName,
                fctComponent.Name);
			return new DirectoryInfo(GetComponentPath(projectDirectory, componentFolder));
		}

		/// <summary>
		/// Restore the original component file structure (from the begin of the project conversion)
		/// </summary>
		/// <param name="fctComponent">An FCT project component.</param>
		public void RestoreComponent(FCTComponent fctComponent)
		{
		    string relativePathName = String.Format(CultureInfo.InvariantCulture,
		        @"Hardware\Zallevia\{0}\{1}",
		        fctComponent.DeviceFamilyName,
		        fctComponent.Name);

		    string componentFolder = GetComponentPath(projectDirectory, relativePathName);
		    var directoryComponentFolder = new DirectoryInfo(componentFolder);

		    string backupComponentFolder = GetComponentPath(backupDirectory, relativePathName);
		    var directoryBackupComponentFolder = new DirectoryInfo(backupComponentFolder);

		    directoryComponentFolder.Delete(true);

		    CopyDirectory(directoryBackupComponentFolder, directoryComponentFolder);
		}

		#endregion

		#region Private helpers

		private static string GetComponentPath(string baseDirectory, string relativePath)
		{
			var hardwareFolder = Path.GetFullPath(Path.Combine(baseDirectory, @"Hardware\Zallevia"));
			hardwareFolder = hardwareFolder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			var fullPath = Path.GetFullPath(Path.Combine(baseDirectory, relativePath));
			if (!fullPath.StartsWith(hardwareFolder, StringComparison.OrdinalIgnoreCase) ||
				fullPath.TrimEnd(Path.DirectorySeparatorChar).Length < hardwareFolder.Length)
			{
				throw new InvalidDataException("The component folder lies outside the hardware folder of the project!");
			}
			return fullPath;
		}
		
        private static void CopyDirectory(DirectoryInfo source, DirectoryInfo target)
        {
            // check if target directory exists, if not, create it
            if (Directory.Exists(target.FullName) == false)
            {
                Directory.CreateDirectory(target.FullName);
            }

            // copy all files
            foreach (var fi in source.GetFiles())
            {
                // overwrite target file
                fi.CopyTo(Path.Combine(target.ToString(), fi.Name), true);
            }

            // copy all directories
            foreach (var diSourceSubDir in source.GetDirectories())
            {
                // create directory in target
                var nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
                CopyDirectory(diSourceSubDir, nextTargetSubDir);
            }
        }

		private void TryToDeleteDirectory(string directoryPath)
		{
			try
			{
				if (Directory.Exists(directoryPath))
				{
					var filelist = Directory.GetFiles(directoryPath);
					foreach (var file in filelist)
					{
						File.Delete(file);
					}
					
					var directorylist = Directory.GetDirectories(directoryPath);
					foreach (var directory in directorylist)
					{
						TryToDeleteDirectory(directory);
					}
					
					Directory.Delete(directoryPath, true);
				}
			}
			catch (DirectoryNotFoundException)
			{
				// Just ignore problems cleaning up temp directories
			}
			catch (UnauthorizedAccessException)
			{
				// Just ignore problems cleaning up temp directories	
			}
			catch (IOException)
			{
				// Just ignore problems cleaning up temp directories		
			}
		}
		#endregion
	}
}
