using System;
using System.IO;
using System.Windows.Forms;

public delegate void updateFn ();	// definition of delegate for update functions

namespace selraren {

/**** exported class for subject of update lists ****/
public class DirectoryUpdate {
  private FileSystemWatcher	fwatch;
  private bool change;
  private bool semaphore;
  private Timer timer;
  private updateFn fnList;

  // constructor.
  public DirectoryUpdate(string dir) {
      // If the folder cannot be watched, the watcher is left null and no change is ever flagged,
      // so updates only come from invokeUpdateList.
      try {
    	  fwatch = new FileSystemWatcher();
    	  fwatch.Path = dir;
    	  fwatch.IncludeSubdirectories = false;
    	  fwatch.Filter = "";
    	  fwatch.NotifyFilter = NotifyFilters.FileName;
    	  fwatch.Renamed += new RenamedEventHandler(renameChange);
    	  fwatch.Deleted += new FileSystemEventHandler (fileChange);
    	  fwatch.Created += new FileSystemEventHandler (fileChange);
    	  fwatch.EnableRaisingEvents = true;
      } catch { fwatch = null; }

      fnList = null;
      semaphore = false;
      change = false;
      timer = new Timer();
      timer.Tick += new EventHandler(this.timerEvent);
      // Changes are only collected by the watcher events and acted on in this one-second tick, so
      // a burst of file events causes a single refresh.
      timer.Interval = 1000;
      timer.Enabled = true;
      timer.Start();
  } // constructor.

  // destructor.
  ~DirectoryUpdate () { timer.Stop(); }

  public void addToUpdateList (updateFn function) { fnList += function; }
  public void delFromUpdateList (updateFn function) { fnList -= function; }
  public void clearUpdateList () { fnList = null;  }
  public void invokeUpdateList () {
      // The flag prevents a nested refresh while the update list is still running.
      if (semaphore) return;
      semaphore = true;
      // Throws if no update function was added; semaphore is cleared either way, so later
      // refreshes still run.
      try {
          fnList();
      } finally {
          semaphore = false;
      }
  } // function.

  // sets change to true.
  private void renameChange(object sender, RenamedEventArgs e) { change = true; }

  // sets change to true.
  private void fileChange(object sender, FileSystemEventArgs e) { change = true; }

  // eventHandler for timer, responsible for error-free access to fileSystem, possibly updating fileLists in change case.
  private void timerEvent(object sender, System.EventArgs e) {
      try {
          // change is cleared only after the update list succeeds, so a failing update is retried
          // on the next tick.
          if (change) {
             if (semaphore)
    	    	 return;
    	     else semaphore = true;
    	     try {
    	         fnList(); // invoke all update lists.
    	         change = false;
    	     } finally {
    	         semaphore = false;
    	     }
          } // if (change).
      } catch {}
  } // timerEvent.
}; // class.
} // namespace.
