using System;
using System.Threading.Tasks;
using System.Net.Http;
using System.Threading;
using System.IO;

namespace FileDownloader
{
	public class Downloader
	{
		public enum State
		{
			None,
			Downloading,
			Cancelled,
			Complete
		}

		private DateTime m_LastPost = DateTime.MinValue;

		// returns true if complete, false if incomplete
		public async Task<bool> StartDownload(string from_, string saveTo_, CancellationToken cancelToken_, TimeSpan timeout_, Action<State, long, long> progress_)
		{
			// Captured before the first ConfigureAwait(false), because later code may run on a
			// pool thread and every progress Post must reach the caller's context. A caller with no
			// context, such as a console program, gets its progress on the thread pool.
			var sc = SynchronizationContext.Current ?? new SynchronizationContext();

			// download file
			using (var http = new System.Net.Http.HttpClient())
			{
				http.Timeout = timeout_;
				// ResponseHeadersRead returns once headers arrive, so the body is streamed in
				// chunks below rather than buffered whole in memory.
				using var resp = await http.SendAsync(new HttpRequestMessage(HttpMethod.Get, from_), HttpCompletionOption.ResponseHeadersRead, cancelToken_).ConfigureAwait(false);
				if (!resp.IsSuccessStatusCode) return false;
				var bytesTotal = resp.Content.Headers.ContentLength ?? 0;
				// A missing or zero Content-Length counts as failure, since progress needs a known
				// total.
				if (bytesTotal <= 0) return false;
				var bytesReceived = 0L;

				// 81920 bytes stays below the 85,000-byte large object heap threshold.
				var bytes = new Byte[81920];

				// save to disk
				using var contentStream = await resp.Content.ReadAsStreamAsync().ConfigureAwait(false);
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(saveTo_)));
				using (var fs = new FileStream(saveTo_, FileMode.Create, FileAccess.Write))
				{
					var bytesRead = 0;
					while (true)
					{
						if (cancelToken_.IsCancellationRequested)
						{
							if (progress_ != null)
								sc.Post(_ => progress_(State.Cancelled, bytesReceived, bytesTotal), null);
							return false;
						}

						bytesRead = await contentStream.ReadAsync(bytes, 0, bytes.Length).ConfigureAwait(false);
						if (bytesRead <= 0) break;
						await fs.WriteAsync(bytes, 0, bytesRead).ConfigureAwait(false);
						bytesReceived += bytesRead;
						if (progress_ != null)
						{
							var timeNow = DateTime.Now;
							// Posts at most once per 500 ms; m_LastPost is per instance, so the
							// throttle carries across downloads.
							if ((timeNow - m_LastPost) > TimeSpan.FromMilliseconds(500))
							{
								sc.Post(_ => progress_(State.Downloading, bytesReceived, bytesTotal), null);
								m_LastPost = timeNow;
							}
						}
					}
				}

				if (progress_ != null)
					sc.Post(_ => progress_?.Invoke(State.Complete, bytesReceived, bytesTotal), null);

				return true;
			}
		}
	}
}
