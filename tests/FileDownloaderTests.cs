/*
 * Runs the downloader against a local HttpListener that serves 200000 bytes for any path except
 * /missing, which answers 404. Each test checks the returned bool, the saved bytes and the
 * progress states. Where a SynchronizationContext is set, a context that records being current
 * checks that progress callbacks reach the caller's context.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using FileDownloader;
using Xunit;

public class FileDownloaderTests : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly string prefix;
    /// <summary>
    /// Casting to byte wraps, so the content repeats 0 to 255, and a shifted or short copy fails
    /// the comparison.
    /// </summary>
    readonly byte[] served = Enumerable.Range(0, 200000).Select(i => (byte)i).ToArray();
    /// <summary>
    /// Each test gets a new folder name, and only the bare-name test creates the folder itself, so
    /// the other downloads that pass have made it.
    /// </summary>
    readonly string target = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "file.bin");

    public FileDownloaderTests()
    {
        int port = new Random().Next(20000, 40000);
        prefix = "http://127.0.0.1:" + port + "/";
        listener.Prefixes.Add(prefix);
        listener.Start();
        // The serving loop runs on the pool; GetContext throws once Dispose closes the listener,
        // which ends the loop.
        Task.Run(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); } catch { return; }
                if (context.Request.Url.AbsolutePath != "/missing")
                {
                    context.Response.ContentLength64 = served.Length;
                    context.Response.OutputStream.Write(served, 0, served.Length);
                }
                else
                    context.Response.StatusCode = 404;
                context.Response.Close();
            }
        });
    }

    public void Dispose()
    {
        listener.Close();
    }

    // A caller's SynchronizationContext that runs each posted callback at once, inside itself.
    class InlineContext : SynchronizationContext
    {
        /// <summary>
        /// Runs the callback at once and makes this context current while it runs, so the
        /// Assert.Same in Download passes only for callbacks posted through this context.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state)
        {
            var before = Current;
            SetSynchronizationContext(this);
            d(state);
            SetSynchronizationContext(before);
        }
    }

    async Task<bool> Download(string path, List<Downloader.State> states, CancellationTokenSource cancel)
    {
        var context = new InlineContext();
        // The context is set before StartDownload is called so the downloader can capture it, and
        // it is cleared in finally so later tests start with none.
        SynchronizationContext.SetSynchronizationContext(context);
        try
        {
            return await new Downloader().StartDownload(prefix + path, target, cancel.Token, TimeSpan.FromSeconds(10), (state, received, total) =>
            {
                Assert.Same(context, SynchronizationContext.Current);
                states.Add(state);
                if (state == Downloader.State.Complete)
                    Assert.Equal(served.Length, received);
                // On the cancel path the test cancels on the first Downloading report, and the
                // expected states are exactly Downloading then Cancelled.
                if (state == Downloader.State.Downloading && path == "cancel")
                    cancel.Cancel();
            });
        }
        finally
        {
            SynchronizationContext.SetSynchronizationContext(null);
        }
    }

    [Fact]
    public async Task DownloadsTheServedBytesAndPostsComplete()
    {
        var states = new List<Downloader.State>();

        Assert.True(await Download("file", states, new CancellationTokenSource()));

        Assert.Equal(served, File.ReadAllBytes(target));
        Assert.Equal(Downloader.State.Complete, states.Last());
    }

    [Fact]
    public async Task AnswersFalseOnAFailedStatus()
    {
        Assert.False(await Download("missing", new List<Downloader.State>(), new CancellationTokenSource()));
    }

    [Fact]
    public async Task AnswersFalseAndPostsCancelledWhenCancelled()
    {
        var states = new List<Downloader.State>();

        Assert.False(await Download("cancel", states, new CancellationTokenSource()));

        Assert.Equal(new[] { Downloader.State.Downloading, Downloader.State.Cancelled }, states.ToArray());
    }

    [Fact]
    public async Task SavesToABareFileNameAndPostsCompleteWithNoContext()
    {
        // As from a console program: no SynchronizationContext, and a file name with no folder.
        SynchronizationContext.SetSynchronizationContext(null);
        // With no context the Complete callback can run after the task has ended, so its byte
        // count comes through this source and is waited for below.
        var complete = new TaskCompletionSource<long>();
        string was = Environment.CurrentDirectory;
        // The current directory is process-wide, so it points at the target folder only for the
        // call and is restored in finally; the bare name then resolves to target.
        Environment.CurrentDirectory = Directory.CreateDirectory(Path.GetDirectoryName(target)).FullName;
        try
        {
            Assert.True(await new Downloader().StartDownload(prefix + "file", "file.bin", CancellationToken.None, TimeSpan.FromSeconds(10), (state, received, total) =>
            {
                if (state == Downloader.State.Complete)
                    complete.SetResult(received);
            }));
        }
        finally
        {
            Environment.CurrentDirectory = was;
        }

        Assert.True(complete.Task.Wait(TimeSpan.FromSeconds(10)));
        Assert.Equal(served.Length, complete.Task.Result);
        Assert.Equal(served, File.ReadAllBytes(target));
    }
}
