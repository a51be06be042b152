using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace com.selraren.CallBrowser
{
  /// <summary>
  /// Drag-and-drop data of files that do not exist yet. The files are written only when the drop
  /// target asks for them: each descriptor's StreamContents fills its file in a folder of its own
  /// below the temporary folder, and the target gets the paths as a file drop.
  /// </summary>
  public class VirtualFileDataObject : DataObject
  {
    public class FileDescriptor
    {
      public string Name { get; set; }
      public Action<Stream> StreamContents { get; set; }
    }

    private readonly Action<VirtualFileDataObject> startAction;
    private readonly Action<VirtualFileDataObject> endAction;
    private FileDescriptor[] fileDescriptors = new FileDescriptor[0];
    private string[] files;

    /// <summary>
    /// startAction runs before the files are written and endAction after; either may be null.
    /// </summary>
    public VirtualFileDataObject(Action<VirtualFileDataObject> startAction, Action<VirtualFileDataObject> endAction)
    {
      this.startAction = startAction;
      this.endAction = endAction;
    }

    public void SetData(IEnumerable<FileDescriptor> fileDescriptors)
    {
      this.fileDescriptors = fileDescriptors.Where(d => !string.IsNullOrEmpty(d.Name)).ToArray();
      files = null;
    }

    public override string[] GetFormats(bool autoConvert)
    {
      return new[] { DataFormats.FileDrop };
    }

    public override bool GetDataPresent(string format, bool autoConvert)
    {
      return format == DataFormats.FileDrop;
    }

    public override object GetData(string format, bool autoConvert)
    {
      return format == DataFormats.FileDrop ? WriteFiles() : null;
    }

    /// <summary>
    /// Writes the files once; later requests get the same paths.
    /// </summary>
    private string[] WriteFiles()
    {
      if (files == null)
      {
        startAction?.Invoke(this);
        try
        {
          var folder = Path.Combine(Path.GetTempPath(), "selraren", "CallBrowser", "drag-" + Guid.NewGuid().ToString("N"));
          Directory.CreateDirectory(folder);
          var written = new List<string>();
          foreach (var descriptor in fileDescriptors)
          {
            var path = Path.Combine(folder, descriptor.Name);
            using (var stream = new FileStream(path, FileMode.Create))
            {
              descriptor.StreamContents?.Invoke(stream);
            }
            written.Add(path);
          }
          files = written.ToArray();
        }
        finally
        {
          endAction?.Invoke(this);
        }
      }
      return files;
    }

    /// <summary>
    /// Starts dragging the data from dragSource, or from the active window when it is null, and
    /// returns when the data is dropped or the drag is cancelled.
    /// </summary>
    public static DragDropEffects DoDragDrop(Control dragSource, object data, DragDropEffects allowedEffects)
    {
      var source = dragSource ?? Form.ActiveForm;
      return source != null ? source.DoDragDrop(data, allowedEffects) : DragDropEffects.None;
    }
  }
}
