/*
 * Extracts a zip archive into a folder off the caller's thread and reports percent progress per
 * entry through a callback. Both methods reset the shared counters, then hook the archive's
 * progress event before extracting. The first catches any failure and returns false, while the
 * second lets exceptions reach the awaiting caller.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Ionic.Zip;

namespace FileExtractor
{
    public class ExtractFile
    {
        public enum State { None = 0, Extracting, Cancelled, Complete }
        private State state = State.None;

        private int totalFiles;
        private int filesExtracted;
        private DateTime m_LastPost = DateTime.MinValue;

        public Task<bool> ExtractAsync(string from_, string saveTo_, Action<State, int> progress_)
        {
            state = State.Extracting;

            return Task.Run(() => {
                try
                {
                    using (ZipFile file = ZipFile.Read(from_))
                    {
                        // Counts the archive's entries through LINQ, which gives the divisor for
                        // the percentage.
                        totalFiles = file.Count();
                        filesExtracted = 0;
                        file.ExtractProgress += (object sender, ExtractProgressEventArgs args) =>
                        {
                            // Completion is only stored in the state field; the callback is not
                            // told.
                            if (args.EventType == ZipProgressEventType.Extracting_AfterExtractAll)
                            {
                                state = State.Complete;
                            }
                            else
                            if (args.EventType == ZipProgressEventType.Extracting_BeforeExtractEntry)
                            {
                                // The counter rises before each entry is written, so with 4
                                // entries the callback gets 25, 50, 75 and 100 as the last entry
                                // starts. An empty archive raises no such event, so it never
                                // divides by zero.
                                filesExtracted++;
                                // Integer division truncates, so 3 entries give 33, 66 and 100.
                                progress_(State.Extracting, (100 * filesExtracted) / totalFiles);
                            }
                        };
                        file.ExtractAll(saveTo_, ExtractExistingFileAction.OverwriteSilently);
                        return true;
                    }
                }
                catch (Exception)
                {
                }
                // Reached only when reading or extracting threw.
                return false;
            });
        }

        public async Task<bool> ExtractAsync2(string from_, string saveTo_, Action<State, int> progress_)
        {
            state = State.Extracting;
            ZipFile zip = null;
            try
            {
                // Reading runs on the caller's thread before the first await; only ExtractAll
                // moves to the thread pool.
                zip = ZipFile.Read(from_);
                totalFiles = zip.Count;
                filesExtracted = 0;
                zip.ExtractProgress += (object sender, ExtractProgressEventArgs args) =>
                {
                    if (args.EventType == ZipProgressEventType.Extracting_AfterExtractAll)
                    {
                        state = State.Complete;
                    }
                    else
                    if (args.EventType == ZipProgressEventType.Extracting_BeforeExtractEntry)
                    {
                        filesExtracted++;
                        // Float math and then a cast truncate, so 3 entries give 33, 66 and 100.
                        progress_(State.Extracting, (int)(100.0f * filesExtracted / totalFiles));
                    }
                };
                await Task.Run(() =>
                {
                    zip.ExtractAll(saveTo_, ExtractExistingFileAction.OverwriteSilently);
                });

                return true;
            }
            finally
            {
                // Disposes the archive whether extraction succeeded or threw.
                if (zip != null)
                    zip.Dispose();
            }
        }
    }
}
