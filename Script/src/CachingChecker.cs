/*
 * Writes a disk-usage report to the Unity console: the totals for Unity's asset cache, then a
 * per-file listing and a byte total for the persistent-data folder and for the temporary-cache
 * folder. Each folder pass walks every file under its root recursively, prints each path with the
 * root swapped for a short label, and sums file lengths into one total. All output goes through
 * Log, which puts the same tag in front of every line.
 */
using UnityEngine;
using System.IO;

public class CachingChecker  
{
	public static void printLocalStorageUsage()
    {

        Log("Cache ready: " + Caching.ready);
        // Integer division by 1048576 truncates to whole megabytes, so 1,572,864 bytes (1.5 MB)
        // prints as 1M. The two lines below print the same truncated figure without the M suffix.
        Log("Max cache: " + Caching.maximumAvailableDiskSpace / (1024 * 1024) + "M");
        Log("Free cache size: " + Caching.spaceFree / (1024 * 1024));
        Log("Occupied cache size: " + Caching.spaceOccupied / (1024 * 1024));
        printPersistentFolderUsage();
        printTemporaryFolderUsage();
        
    }

    private static void printPersistentFolderUsage()
    {
        Log("========================================");
        long fileUsage = 0;
        string persistentpath = Application.persistentDataPath;
        Log("PersistentDataFolder = " + persistentpath);
        // A missing folder logs a note and returns before the closing separator line, so that
        // section of the report ends without it.
        if (!Directory.Exists(persistentpath))
        {
            Log("PersistentDataFolder not exists!");
            return;
        }
        
        DirectoryInfo directoryInfo = new DirectoryInfo(persistentpath);
        FileInfo[] fileInfos = directoryInfo.GetFiles("*",SearchOption.AllDirectories);
        foreach (FileInfo file in fileInfos)
        {
            // Backslashes become forward slashes, then the root's full path is replaced by the
            // label, so only the part of the path under the root is shown.
            string filepath = file.FullName.Replace('\\', '/').Replace(directoryInfo.FullName, "PersistentData");
            // Lengths are divided as floats and printed to two decimals, so a 1,572,864-byte file
            // shows as 1.50M.
            string fileDetail = string.Format("{0} , size = {1:0.00}M", filepath, file.Length / 1024f / 1024f);
            Log(fileDetail);
            fileUsage += file.Length;
        }
        Log(string.Format("PersistentDataFolder size = {0:0.00}M", fileUsage / 1024f / 1024f));
        Log("========================================");
    }
    private static void printTemporaryFolderUsage()
    {
        Log("========================================");
        long fileUsage = 0;
        string temppath = Application.temporaryCachePath;
        Log("TemporaryCacheFolder = " + temppath);
        if (!Directory.Exists(temppath))
        {
            Log("TemporaryCacheFolder not exists!");
            return;
        }

        DirectoryInfo directoryInfo = new DirectoryInfo(temppath);
        FileInfo[] fileInfos = directoryInfo.GetFiles("*", SearchOption.AllDirectories);
        foreach (FileInfo file in fileInfos)
        {
            string filepath = file.FullName.Replace('\\', '/').Replace(directoryInfo.FullName, "TemporaryCache");
            string fileDetail = string.Format("{0} , size = {1:0.00}M", filepath, file.Length / 1024f / 1024f);
            Log(fileDetail);
            fileUsage += file.Length;
        }
        Log(string.Format("TemporaryCacheFolder size = {0:0.00}M", fileUsage / 1024f / 1024f));
        Log("========================================");
    }

    /// <summary>
    /// Does the same walk as the two folder reports, but on the directory one level above the
    /// temporary-cache path, reached through a trailing /.. on the path. It also counts the files
    /// for the summary line.
    /// </summary>
    private static void printLibraryFolderUsage()
    {
        Log("========================================");
        long fileUsage = 0;
        int filecount = 0;
        string temppath = Application.temporaryCachePath;
        temppath = temppath + "/..";
        Log("LibraryFolder = " + temppath);
        if (!Directory.Exists(temppath))
        {
            Log("LibraryFolder not exists!");
            return;
        }

        DirectoryInfo directoryInfo = new DirectoryInfo(temppath);
        FileInfo[] fileInfos = directoryInfo.GetFiles("*", SearchOption.AllDirectories);
        foreach (FileInfo file in fileInfos)
        {
            string filepath = file.FullName.Replace('\\', '/').Replace(directoryInfo.FullName, "LibraryFolder");
            string fileDetail = string.Format("{0} , size = {1:0.00}M", filepath, file.Length / 1024f / 1024f);
            Log(fileDetail);
            fileUsage += file.Length;
            ++filecount;
        }
        Log(string.Format("LibraryFolder fileCount = {0} , size = {1:0.00}M", filecount, fileUsage / 1024f / 1024f));
        Log("========================================");
    }

    private static void Log(string message)
    {
        Debug.Log("[Caching Checker]" + message);
    }
}
