/*
 * Loads one language's .po translations into a dictionary keyed by context and message id, then
 * serves lookups and edits and writes the catalog back. Loading uses a "localization" folder found
 * a few levels above the assembly when one exists. Otherwise it reads both the per-user copy and
 * the installed copy and keeps the user copy only when it is newer. Edits set Modified, and
 * writing reads the file the catalog came from and moves a temp file into place. The header entry,
 * keyed by an empty msgid, carries PO-Revision-Date: it is parsed into EditTime on load and
 * rewritten into the header on every Get.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Path = System.IO.Path;
using System.Threading;

namespace com.selraren
{
    public class MsgCatalog
    {
        /// <summary>
        /// Together with baseDirectory, this records where the catalog was loaded from, so
        /// WritePoFile can reopen that same source file.
        /// </summary>
        private string languageCode;
        private string baseDirectory;
        private Dictionary<L.Key, string> dictionary = new Dictionary<L.Key, string>();

        private MsgCatalog(string languageCode, string baseDirectory)
        {
            this.languageCode = languageCode;
            this.baseDirectory = baseDirectory;
        }

        public static MsgCatalog ReadPoFile(string languageCode)
        {
            MsgCatalog msgCatalog = null;
            string developmentLocalizationFolder = DevelopmentLocalizationFolder;
            if (developmentLocalizationFolder != null)
            {
                msgCatalog = ReadPoFile(languageCode, developmentLocalizationFolder);
            }
            else
            {
                MsgCatalog msgCatalog1 = ReadPoFile(languageCode, PathConstants.UserCompanyApplicationDataFolder);
                MsgCatalog msgCatalog2 = ReadPoFile(languageCode, PathConstants.AssemblyFolder);

                msgCatalog = msgCatalog2;
                // The user copy wins only when both copies loaded and its last write time is
                // strictly later than the installed copy's.
                if (msgCatalog1 != null && msgCatalog2 != null && msgCatalog1.InstallTime > msgCatalog2.InstallTime)
                {
                    msgCatalog = msgCatalog1;
                }
            }
            return msgCatalog;
        }

        private static MsgCatalog ReadPoFile(string languageCode, string baseDirectory)
        {
            MsgCatalog msgCatalog = new MsgCatalog(languageCode, baseDirectory);
            try
            {
                var path = Path.Combine(baseDirectory, PoFileName(languageCode));
                // InstallTime is the file's last write time, which is what the newer-copy
                // comparison above uses.
                msgCatalog.InstallTime = File.GetLastWriteTimeUtc(path);
                msgCatalog.CreationTime = File.GetCreationTimeUtc(path);
                using (var reader = new StreamReader(path))
                {
                    PoFile.Parse(reader, msgCatalog);
                }
                // The header entry must exist after parsing, or the indexer throws and the catch
                // below turns the whole load into null; a malformed revision date has the same
                // effect.
                msgCatalog.EditTime = GetEditTime(msgCatalog.dictionary[new L.Key(null, "")]);
            }
            catch
            {
                msgCatalog = null;
            }

            return msgCatalog;
        }

        public static void WritePoFile(MsgCatalog msgCatalog, bool force)
        {
            var developmentLocalizationFolder = DevelopmentLocalizationFolder;
            // Outside development, edits always go to the per-user folder, even when the catalog
            // was loaded from the installed folder.
            var localizationFolder = developmentLocalizationFolder ?? PathConstants.UserCompanyApplicationDataFolder;

            WritePoFile(msgCatalog, localizationFolder, force);
        }

        private static void WritePoFile(MsgCatalog msgCatalog, string baseDirectory, bool force)
        {
            if (msgCatalog.Modified || force)
            {
                var sourcePath = Path.Combine(msgCatalog.baseDirectory, PoFileName(msgCatalog.languageCode));
                var targetPath = Path.Combine(baseDirectory, PoFileName(msgCatalog.languageCode));
                // Writing to a ".new" sibling first means the target is only swapped once the new
                // content is complete.
                var tempTargetPath = targetPath + ".new";
                using (var sourceReader = new StreamReader(sourcePath))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
                    using (var targetWriter = new StreamWriter(tempTargetPath))
                    {
                        PoFile.Write(sourceReader, targetWriter, msgCatalog);
                    }
                }

                // make several attemps to move tempfiles
                for(int i = 0; i < 10; i++)
                {
                    try
                    {
                        if (File.Exists(targetPath))
                        {
                            // Replace needs an existing destination, so a first-time write falls
                            // back to Move.
                            File.Replace(
                                sourceFileName: tempTargetPath,
                                destinationFileName: targetPath,
                                destinationBackupFileName: null);
                        }
                        else
                        {
                            File.Move(tempTargetPath, targetPath);
                        }
                    }
                    catch(Exception e)
                    {
                        // There are up to ten attempts, 500 ms apart, and the tenth failure is
                        // rethrown. Modified is cleared only after a successful move.
                        if (i >= 9)
                        {
                            throw e;
                        }
                        else
                        {
                            Thread.Sleep(500);
                            continue;
                        }
                    }
                    break;
                }

                msgCatalog.Modified = false;
            }
        }

        public string GetModifiedPoFileName(bool includeOlderFile)
        {
            string modifiedPoFileName = null;
            if (DevelopmentLocalizationFolder == null)
            {
                var userPo = Path.Combine(PathConstants.UserCompanyApplicationDataFolder, PoFileName(this.languageCode));
                var installedPo = Path.Combine(PathConstants.AssemblyFolder, PoFileName(this.languageCode));
                // A user copy is reported only outside development mode, when it exists and is
                // newer than the installed copy, or at any age when includeOlderFile is set.
                if (userPo != null && installedPo != null &&
                    File.Exists(userPo) &&
                    (File.GetLastWriteTimeUtc(userPo) > File.GetLastWriteTimeUtc(installedPo) || includeOlderFile))
                {
                    modifiedPoFileName = userPo;
                }
            }
            return modifiedPoFileName;
        }

        public DateTime InstallTime { get; private set; }
        public DateTime CreationTime { get; private set; }
        public DateTime EditTime { get; private set; }

        private static DateTime GetEditTime(string metaInfo)
        {
            // MinValue marks "no revision date", and PatchEditTime treats that value as "leave the
            // header untouched".
            DateTime editTime = DateTime.MinValue;
            if (metaInfo != null)
            {
                using (var sr = new StringReader(metaInfo))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        line = line.Trim();
                        if (line.StartsWith("PO-Revision-Date:"))
                        {
                            // If several lines match, the last one wins.
                            editTime = DateTime.Parse(line.Replace("PO-Revision-Date:", ""));
                        }
                    }
                }
            }
            return editTime;
        }

        private static string PatchEditTime(string metaInfo, DateTime editTime)
        {
            string metaInfoPatched = metaInfo;
            if (metaInfo != null && editTime != DateTime.MinValue)
            {
                using (var sr = new StringReader(metaInfo))
                {
                    metaInfoPatched = "";
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (line.Trim().StartsWith("PO-Revision-Date:"))
                        {
                            // The format "zz" gives the signed offset hours, and the literal 00
                            // completes it, so an offset of two hours is written as +0200. Every
                            // rebuilt line, including the last, ends with Environment.NewLine.
                            line = "PO-Revision-Date: " + editTime.ToString("yyyy-MM-dd HH:mmzz00");
                        }
                        metaInfoPatched = metaInfoPatched + line + Environment.NewLine;
                    }
                }
            }
            return metaInfoPatched;
        }

        private static string DevelopmentLocalizationFolder
        {
            get
            {
                var folder = PathConstants.AssemblyFolder;
                // This checks parent levels one through five in turn and returns the nearest
                // "localization" folder.
                for (int i = 0; i < 5; i++)
                {
                    folder = Path.Combine(folder, "..");
                    var localizationFolder = Path.Combine(folder, "localization");
                    if (Directory.Exists(localizationFolder))
                    {
                        return localizationFolder;
                    }
                }
                return null;
            }
        }

        private static string PoFileName(string languageCode)
        {
            // The result is a relative path, so every base folder holds its files under
            // po/<code>.po.
            return Path.Combine(@"po", $@"{languageCode}.po");
        }

        public bool Modified { get; private set; }

        public void Add(string msgCtxt, string msgId, string msgStr)
        {
            try
            {
                // Dictionary.Add throws on a repeated key, so the first value parsed for a key is
                // kept.
                dictionary.Add(new L.Key(msgCtxt, msgId), msgStr);
            }
            catch
            {
                // Do not add duplicates
            }
        }

        public string Get(L.Key msgKey)
        {
            // Missing and empty translations both come back as null, so callers cannot tell them
            // apart.
            if (!dictionary.TryGetValue(msgKey, out string msgStr))
            {
                msgStr = null;
            }
            else if (string.IsNullOrEmpty(msgStr))
            {
                msgStr = null;
            }

            // Set metaData
            if (msgKey.MsgId == "" && !string.IsNullOrEmpty(msgStr))
            {
                msgStr = PatchEditTime(msgStr, this.EditTime);
            }

            return msgStr;
        }

        public string Get(string msgCtxt, string msgId)
        {
            return Get(new L.Key(msgCtxt, msgId));
        }

        public string GetOrDefault(L.Key msgKey)
        {
            var msgStr = Get(msgKey);
            if (msgStr == null)
            {
                // An untranslated key falls back to its msgid; for example, a missing "Open"
                // yields "Open".
                msgStr = msgKey.MsgId;
            }
            return msgStr;
        }

        public string GetOrDefault(string msgCtxt, string msgId)
        {
            return GetOrDefault(new L.Key(msgCtxt, msgId));
        }

        public void Set(L.Key msgKey, string newMsgStr)
        {
            var msgStr = Get(msgKey);
            // The comparison is against Get's normalised result. Setting null on a missing key
            // changes nothing, but setting "" on a missing key stores it and marks the catalog
            // modified.
            if (msgStr != newMsgStr)
            {
                dictionary.Remove(msgKey);
                dictionary.Add(msgKey, newMsgStr);
                Modified = true;
            }
        }

        public void Set(string msgCtxt, string msgId, string newMsgStr)
        {
            Set(new L.Key(msgCtxt, msgId), newMsgStr);
        }

        /// <summary>
        /// This is a live view of the dictionary, so enumerating it while calling Set throws.
        /// </summary>
        public IEnumerable<L.Key> Keys => dictionary.Keys;
    }
}
