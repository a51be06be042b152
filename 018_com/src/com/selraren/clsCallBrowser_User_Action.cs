/*
 * Wraps each user request as an object that a sqlDataset can run in up to three phases:
 * pre-handler, handler and post-handler. The base class makes all three phases no-ops, and each
 * subclass overrides only the phases it needs, forwarding its stored arguments to the matching
 * sqlDataset method. Arguments are captured at construction and kept unchanged, so an action can
 * be built in one place and run later against a dataset.
 */
using System.Collections.Generic;

namespace com.selraren
{
    public class userAction
    {
        /// <summary>
        /// Protected so only subclasses can be created; a bare userAction would do nothing in any
        /// phase.
        /// </summary>
        protected userAction()
        {

        }
        public virtual void runPreHandler(sqlDataset ds)
        {

        }
        public virtual void runHandler(sqlDataset ds)
        {

        }
        public virtual void runPostHandler(sqlDataset ds)
        {

        }
    }

    public class userActionViewChanged : userAction
    {
        string whereClause;
        public userActionViewChanged(string whereClause)
            :
        base()
        {
            this.whereClause = whereClause;
        }

        /// <summary>
        /// View changes act only in the pre-handler phase; the handler and post-handler stay the
        /// inherited no-ops.
        /// </summary>
        public override void runPreHandler(sqlDataset ds)
        {
            ds.runUserRequestPreHandlerViewChanged(whereClause); //Pass on
        }
    }

    public abstract class userActionPathOperation : userAction
    {
        /// <summary>
        /// Shared by the file and directory actions below, which differ only in which sqlDataset
        /// method receives it.
        /// </summary>
        protected string path;
        protected userActionPathOperation(string path)
            :
        base()
        {
            this.path = path;
        }
    }

    public class userActionGetFileList : userActionPathOperation
    {
        public userActionGetFileList(string path)
            :
        base(path)
        {
        }
        public override void runHandler(sqlDataset ds)
        {
            ds.runUserRequestHandlerGetFileList(path); 
        }
    }

    public class userActionGetDirectoryList : userActionPathOperation
    {
        public userActionGetDirectoryList(string path)
            :
        base(path)
        {

        }
        public override void runHandler(sqlDataset ds)
        {
            ds.runUserRequestHandlerGetDirectoryList(path); 
        }
    }

    public class userActionDeleteFile : userActionPathOperation
    {
        public userActionDeleteFile(string path)
            :
        base(path)
        {

        }
        public override void runHandler(sqlDataset ds)
        {
            ds.runUserRequestHandlerDeleteFile(path); 
        }
    }

    public class userActionGetFile : userAction
    {
        string path;
        string passPhrase;
        public userActionGetFile(string path, string passPhrase)
            :
        base()
        {
            this.path = path;
            this.passPhrase = passPhrase;
        }
        /// <summary>
        /// Sends the pass phrase with the path in one call; this class keeps its own path field
        /// rather than deriving from userActionPathOperation.
        /// </summary>
        public override void runHandler(sqlDataset ds)
        {
            ds.runUserRequestHandlerGetFile(path, passPhrase); 
        }
    }

    public class userActionGetByUid : userAction
    {
        ulong uid;
        string passPhrase;
        public userActionGetByUid(ulong uid, string passPhrase)
            :
        base()
        {
            this.uid = uid;
            this.passPhrase = passPhrase;
        }

        public override void runHandler(sqlDataset ds)
        {
            ds.runUserRequestHandlerGetByUid(uid, passPhrase); 
        }
    }

    public class userActionDeleteByUid : userAction
    {
        System.Collections.Generic.List<ulong> uidList;
        public userActionDeleteByUid(System.Collections.Generic.List<ulong> uidList)
            :
        base()
        {
            // Keeps a reference to the caller's list, not a copy, so the handler and post-handler
            // see the same list, including any changes the caller makes after construction.
            this.uidList = uidList;
        }
        public override void runHandler(sqlDataset ds)
        {
            ds.runUserRequestHandlerDeleteByUid(uidList); 
        }

        /// <summary>
        /// Deletion and update, unlike the other actions, also act after the handler, receiving the
        /// same arguments again.
        /// </summary>
        public override void runPostHandler(sqlDataset ds)
        {
            ds.runUserRequestPostHandlerDeleteByUid(uidList);
        }
    }

    public class userActionUpdateByUid : userAction
    {
        ulong uid;
        string set;
        public userActionUpdateByUid(ulong uid, string set)
            :
        base()
        {
            this.uid = uid;
            this.set = set;
        }

        public override void runHandler(sqlDataset ds)
        {
            ds.runUserRequestHandlerUpdateByUid(uid, set); 
        }

        public override void runPostHandler(sqlDataset ds)
        {
            ds.runUserRequestPostHandlerUpdateByUid(uid, set);
        }
    }
}
