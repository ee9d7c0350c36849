/*
 * Loads images from URLs into UI Image components, with an optional on-disk cache under the app's
 * persistent data folder. The overloads of loadImage derive a cache path from the URL and try the
 * cached file first. If there is no cached file, or a download is forced, they start a coroutine
 * that downloads the image, hands it to the callback and then writes it as PNG. The Facebook
 * profile-picture helper builds its URL from the logged-in user's id. It forces one fresh download
 * until a picture has been applied.
 */
using System;
using System.Collections;
using System.IO;
using CommonLibrary;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Facebook.Unity;

/// <summary>
/// Scene-bound singleton: Instance points at the most recently awakened component and is null after
/// it is destroyed, so callers must check it before use.
/// </summary>
public class ImageDownloader : MonoBehaviour
{
		/// <summary>
		/// Subfolder name, relative to the persistent data path, used to cache the user's own
		/// profile picture.
		/// </summary>
		private const string MY_PROFILE_PIC = "myProfile";

		/// <summary>
		/// Set only when a downloaded or cached profile picture was actually assigned to a non-null
		/// Image. While false, downloadMyFBProfilePic forces a network download instead of trusting
		/// the cache.
		/// </summary>
		private bool _hasDownloadedMyPic;

		private static ImageDownloader instance;

		public static ImageDownloader Instance
		{
			get
			{
				return ImageDownloader.instance;
			}
		}

		/// <summary>
		/// Write-only, letting other code reset or mark the profile-picture state, for example to
		/// force a re-download.
		/// </summary>
		public bool hasDownloadedMyPic
		{
			set
			{
				this._hasDownloadedMyPic = value;
			}
		}

		private void Awake()
		{
			ImageDownloader.instance = this;
		}

		private void OnDestroy()
		{
			ImageDownloader.instance = null;
		}

		/// <summary>
		/// Does nothing unless the user is logged in with Facebook. The access token is passed to
		/// the URL generator only when one exists. A size of 100 is requested in both cases.
		/// </summary>
		public void downloadMyFBProfilePic(Image myProfilePic)
		{
			if (!UserData.Instance.isFBLogin)
			{
				return;
			}
			string fbProfilePicUrl = string.Empty;
			if (AccessToken.CurrentAccessToken != null)
			{
				fbProfilePicUrl = ImageURLGenerator.getFbProfilePicUrl(UserData.Instance.appScopedFbUserID, AccessToken.CurrentAccessToken.TokenString, 100);
			}
			else
			{
				fbProfilePicUrl = ImageURLGenerator.getFbProfilePicUrl(UserData.Instance.appScopedFbUserID, null, 100);
			}
			// The picture is cached in the profile folder. forceDownload is the inverse of
			// _hasDownloadedMyPic, so the first call each session downloads, and later calls may
			// use the cached file.
			this.loadImage(fbProfilePicUrl, new ImageDownloader.ImageDownloadCallback(delegate(Sprite sprite, string picURL)
			{
				if (myProfilePic != null)
				{
					myProfilePic.sprite = sprite;
					this._hasDownloadedMyPic = true;
				}
			}), MY_PROFILE_PIC, !this._hasDownloadedMyPic);
		}

		/// <summary>
		/// Convenience overload that assigns the resulting sprite to an Image, skipping the
		/// assignment if the Image has been destroyed or is null by then.
		/// </summary>
		public void loadImage(string imageURL, Image source, string localFolderName = "", bool forceDownload = false)
		{
			this.loadImage(imageURL, new ImageDownloader.ImageDownloadCallback(delegate(Sprite sprite, string picURL)
			{
				if (source != null)
				{
					source.sprite = sprite;
				}
			}), localFolderName, forceDownload);
		}

		/// <summary>
		/// When a cached copy exists and download is not forced, the callback runs synchronously
		/// before this returns. Otherwise it runs later from a coroutine, or not at all if the
		/// download fails.
		/// </summary>
		public void loadImage(string imageURL, ImageDownloader.ImageDownloadCallback callback, string localFolderName = "", bool forceDownload = false)
		{
			// URLs of three characters or fewer are ignored silently, and the callback is never
			// invoked.
			if (imageURL == null || imageURL.Length <= 3)
			{
				return;
			}
			// An empty or null folder name disables caching entirely: localStorageURL stays empty,
			// and downloadNewImage then skips writing to disk.
			bool hasLocalFolder = localFolderName != null && localFolderName.Length > 0;
			string localStorageURL = string.Empty;
			Sprite sprite = null;
			if (hasLocalFolder)
			{
				// The file name is the text after the last '/' and before the first '?'. For
				// example, ".../a/pic.jpg?s=2" gives "pic.jpg".
				int nameStart = imageURL.LastIndexOf("/", StringComparison.Ordinal) + 1;
				int nameEnd = imageURL.IndexOf("?", StringComparison.Ordinal);
				// When there is no '?' (IndexOf returns -1), or the '?' comes before the last '/',
				// the name runs to the end of the URL.
				if (nameEnd < nameStart)
				{
					nameEnd = imageURL.Length;
				}
				string fileName = imageURL.Substring(nameStart, nameEnd - nameStart);
				// Names without a recognised image extension get ".png", so
				// ".../picture?type=large" is cached as "picture.png".
				if (!fileName.Contains(".png") && !fileName.Contains("jpg") && !fileName.Contains("jpeg"))
				{
					fileName += ".png";
				}
				localStorageURL = Path.Combine(localFolderName, fileName);
				// The cache is read even when forceDownload is true; the result is then simply
				// ignored.
				sprite = this.getCachedImage(localStorageURL);
			}
			if (sprite == null || forceDownload)
			{
				base.StartCoroutine(this.downloadNewImage(imageURL, callback, localStorageURL));
			}
			else
			{
				callback(sprite, imageURL);
			}
		}

		/// <summary>
		/// Runs as a coroutine, resuming once the WWW request completes.
		/// </summary>
		private IEnumerator downloadNewImage(string imageURL, ImageDownloader.ImageDownloadCallback callback, string localStorageURL)
		{
			WWW www = new WWW(imageURL);
			yield return www;
			bool isImgDownloaded = true;
			Texture2D texture = null;
			if (www.error != null)
			{
				isImgDownloaded = false;
			}
			else if ((texture = www.texture).width == 8 && texture.height == 8)
			{
				// A texture of exactly 8x8 is treated as a failed download and destroyed rather
				// than shown.
				isImgDownloaded = false;
				Destroy(texture);
			}
			// On failure nothing is reported to the caller. On success the callback runs before
			// the texture is cached, so a disk write error cannot prevent the sprite from being
			// shown.
			if (callback != null && isImgDownloaded)
			{
				Sprite sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0f, 0f), 100f);
				callback(sprite, imageURL);
				if (localStorageURL != null && localStorageURL.Length > 0)
				{
					this.cacheImage(localStorageURL, texture);
				}
			}
			yield break;
		}

		/// <summary>
		/// Always re-encodes to PNG, whatever extension the cache name carries. Missing folders
		/// under the persistent data path are created first.
		/// </summary>
		private void cacheImage(string url, Texture2D texture)
		{
			if (texture == null || string.IsNullOrEmpty(url))
			{
				return;
			}
			byte[] bytes = texture.EncodeToPNG();
			string filePath = Path.Combine(Application.persistentDataPath, url);
			// The folder is taken up to the last '/' in the combined path. This depends on
			// Path.Combine producing '/' separators.
			string folderPath = filePath.Substring(0, filePath.LastIndexOf("/", StringComparison.Ordinal));
			DirectoryInfo directoryInfo = new DirectoryInfo(folderPath);
			if (!directoryInfo.Exists)
			{
				directoryInfo.Create();
			}
			File.WriteAllBytes(filePath, bytes);
		}

		/// <summary>
		/// Returns null when the name is empty or no file exists at that path; loadImage reads null
		/// as a cache miss.
		/// </summary>
		private Sprite getCachedImage(string url)
		{
			if (!string.IsNullOrEmpty(url))
			{
				string path = Path.Combine(Application.persistentDataPath, url);
				if (File.Exists(path))
				{
					byte[] data = File.ReadAllBytes(path);
					// The 4x4 size is only a placeholder; LoadImage resizes the texture to the
					// decoded image's dimensions.
					Texture2D texture2D = new Texture2D(4, 4, TextureFormat.RGBA32, false);
					texture2D.LoadImage(data);
					return Sprite.Create(texture2D, new Rect(0f, 0f, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f), 100f);
				}
			}
			return null;
		}

		/// <summary>
		/// Receives the sprite and the URL it was requested from, so one handler can serve several
		/// requests.
		/// </summary>
		public delegate void ImageDownloadCallback(Sprite sprite, string picURL);
}
