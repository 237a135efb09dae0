/*
 * Collects handle and mounting-point segments under a root segment once, at construction, and
 * records each one's visibility string. Hide then writes a version of every recorded string with
 * each parsed item set to off, and Show writes the recorded string back. Recursion stops at a
 * matching segment, so descendants of a handle are not collected themselves. Show restores what
 * was captured at construction, so visibility changes made after that are overwritten.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Hoops;

namespace QUADATO.Harness.Graphics.Hoops
{
	/// <summary>
	/// Hides/shows any handles in the preview. 
	/// Trying to hide individual handles will cause all of them to get into invalid state, 
	/// because it is not possible to strictly separate handles. 
	/// Thus we have to hide all type of handles.
	/// </summary>
	public class PreviewSceneProcessor
	{
		private Segment _root;
		private List<Tuple<Segment, SegmentVisibility>> _handledSegments;

		public PreviewSceneProcessor(Segment root)
		{
			_root = root;
			// The list is built only here, so segments added later are never hidden or shown.
			_handledSegments = GetSegmentsToHandle();
		}

		private List<Tuple<Segment, SegmentVisibility>> GetSegmentsToHandle()
		{
			var handledSegments = new List<Tuple<Segment, SegmentVisibility>>();
			var handleSegments = new List<Segment>();
			
			//gets handle segments
			void AddHandleSegments(Segment parent)
			{
				foreach (var child in parent.Children)
				{
					var path = new SegmentPath(child.Path);
					if (path.IsHandle)
					{
						handleSegments.Add(child);
					}
					else
					{
						// Only non-matching segments are descended into; children of a matched
						// segment are not visited.
						AddHandleSegments(child);
					}
				}
			}

			AddHandleSegments(_root);

			//stores original visibility of each handle segment
			foreach (var segment in handleSegments)
			{
				// The string captured here is what Show writes back, so calling Hide several times
				// in a row still restores correctly.
				var visibility = new SegmentVisibility(segment.Visibility);
				handledSegments.Add(new Tuple<Segment, SegmentVisibility>(segment, visibility));
			}

			return handledSegments;
		}

		public void Hide()
		{
			foreach (var handledSegment in _handledSegments)
			{
				handledSegment.Item1.Visibility = handledSegment.Item2.CreateNonVisible();
			}
		}

		public void Show()
		{
			foreach (var handledSegment in _handledSegments)
			{
				handledSegment.Item1.Visibility = handledSegment.Item2.OriginalVisibilityString;
			}
		}

		/// <summary>
		/// Hides all visible items from segment visibility.
		/// </summary>
		private class SegmentVisibility
		{
			private const string BackupInvisibilityString = "off";
			private string _originalVisibilityString;
			private List<Tuple<string, bool>> _visibilityItems;
			private Regex _visibilityRegex;

			public SegmentVisibility(string visibilityString)
			{
				_originalVisibilityString = visibilityString;
				// Each match is a name of word characters and whitespace followed by =on or =off,
				// so "faces=on,lines=off" yields two matches.
				_visibilityRegex = new Regex(@"[\w\s]+=(on|off)");
				_visibilityItems = GetVisibilities();
			}

			private List<Tuple<string, bool>> GetVisibilities()
			{
				var visibilities = new List<Tuple<string, bool>>();
				// A null or empty string gives no items, which makes CreateNonVisible return the
				// backup "off".
				if (_originalVisibilityString.IsNullOrEmpty())
				{
					return visibilities;
				}

				var visibilityMatches = _visibilityRegex.Matches(_originalVisibilityString);
				foreach (var match in visibilityMatches)
				{
					var matchString = match.ToString();
					int equalSignPosition = matchString.IndexOf("=");
					string visibilityName = matchString.Substring(0, equalSignPosition);
					// The regex allows only on or off after the equal sign, so anything but "on"
					// means off.
					bool isVisible = matchString.Substring(equalSignPosition + 1) == "on";

					visibilities.Add(new Tuple<string, bool>(visibilityName, isVisible));
				}
				
				return visibilities;
			}

			public string CreateNonVisible()
			{
				var sb = new StringBuilder();

				if (_visibilityItems.Count > 0)
				{
					foreach (var visibility in _visibilityItems)
					{
						sb.Append(visibility.Item1).Append("=off,");
					}

					if (_visibilityItems.Any())
					{
						// Drops the trailing comma; items faces and lines give
						// "faces=off,lines=off".
						sb.Remove(sb.Length - 1, 1);
					}

					return sb.ToString();
				}

				// Reached when no name=on/off pair was parsed, including strings of other shapes.
				return BackupInvisibilityString;
			}

			public string OriginalVisibilityString => _originalVisibilityString;
		}

		private class SegmentPath
		{
			private string _originalPath;
			private List<string> _pathItems;
			private static readonly char[] PathSeparator = { '/' };
			/// <summary>
			/// Matches one or two word characters, "_r3_", any repeats of "main", then "handle_",
			/// e.g. "ab_r3_mainhandle_1"; the pattern is not anchored, so it can match inside a
			/// longer path item.
			/// </summary>
			private static readonly Regex HandleRegex = new Regex(@"\w{1,2}_r3_(main)*handle_");
			private static readonly Regex MountingPointRegex = new Regex(@"\w{1,2}_r3_mountingpoint_");

			public SegmentPath(string originalPath)
			{
				_originalPath = originalPath;
				_pathItems = ParseSegmentPath();
			}

			private List<string> ParseSegmentPath()
			{
				return _originalPath.Split(PathSeparator).ToList();
			}

			public bool IsHandle
			{
				get
				{
					// A path item counts only if it contains exactly one match; an item with two
					// matches is not a handle.
					int handleIndex = _pathItems.FindIndex(pathItem => HandleRegex.Matches(pathItem).Count == 1);
					int mountingPointIndex = _pathItems.FindIndex(pathItem => MountingPointRegex.Matches(pathItem).Count == 1);
					return handleIndex >= 0 || mountingPointIndex >= 0;
				}
			}

			/// <summary>
			/// Looks only at the last path item.
			/// </summary>
			public bool IsHandleBox =>
				_pathItems[_pathItems.Count - 1]?.Contains("_r3_boxhandle") ?? false;
		}
	}
}
