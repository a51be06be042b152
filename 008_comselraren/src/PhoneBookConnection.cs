/*
 * Reads and writes phone book entries, persons and comments in a "phonebook" database over a
 * dbConnection, building the SQL text directly. Each public operation runs its do-method inside a
 * begin/commit transaction and rolls back on any failure. If that attempt fails, it calls connect
 * and tries exactly once more, so a first call made before connect fails, reconnects and retries.
 * Query rows arrive through recordCallback delegates that write into the temp fields, which the
 * do-methods reset around each query, so one instance cannot serve overlapping calls. A non-zero
 * execSql result or any exception counts as failure.
 */
using System;
using System.Collections;

namespace com.selraren
{
	public class PhoneBookConnection
	{
		private const string dbName = "phonebook";
		private const string phoneBookTableName = "phonebook";
		private const string personsTableName = "persons";
		private const string commentsTableName = "comments";

		private dbConnection db;
		private string host;
		private int port;
		/// <summary>
		/// Scratch results filled by the parse callbacks during execSql and read back by the
		/// do-method that issued the query.
		/// </summary>
		private PhoneBookEntry tempEntry;
		private Person tempPerson = null;
		private int tempId = -1;
		private PhoneBook tempPhoneBook = null;
		/// <summary>
		/// Counter mixed into the key that doAddEntry uses to find the person row it just inserted.
		/// </summary>
		private int seq;

		public PhoneBookConnection(string host, int port)
		{
			this.host = host;
			this.port = port;
		}

		public string HostName
		{
			get
			{
				return host;
			}
		}

		/// <summary>
		/// Drops any existing connection first. If creating the connection or opening the database
		/// throws, db ends up null and the method returns false.
		/// </summary>
		public bool connect()
		{
			close();

			try
			{
				db = new dbConnection(host, port);

				try
				{
					db.openGlobalDatabase(dbName);
				}
				catch
				{
					db.Close();
					db = null;
				}
			}
			catch
			{
				db = null;
			}

			return (db != null);
		}

		public void close()
		{
			if (db != null)
			{
				db.Close();
				db = null;
			}
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a SQL string literal, e.g. it's becomes
		/// it''s. Null stays null, and string concatenation then writes it as the empty literal ''.
		/// </summary>
		private static string quote(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Values arrive as strings in column order id, person_id, number, name. Only record number
		/// 1 is read, and a row whose ids don't parse leaves tempEntry as it was.
		/// </summary>
		private void parsePhoneBookRecord(int recordNumber, ArrayList record)
		{
			if (recordNumber == 1)
			{
				int id, personId;
				if (Int32.TryParse((string)record[0], out id) && Int32.TryParse((string)record[1], out personId))
				{
					tempEntry = new PhoneBookEntry(id, (string)record[2], (string)record[3], personId);
				}
			}
		}

		/// <summary>
		/// Reads record 1 as id, name and description; an unparsable id leaves tempPerson null,
		/// which doGetPerson treats as no person.
		/// </summary>
		private void parsePersonRecord(int recordNumber, ArrayList record)
		{
			if (recordNumber == 1)
			{
				int id;
				if (Int32.TryParse((string)record[0], out id))
				{
					tempPerson = new Person(id, (string)record[1], (string)record[2]);
				}
			}
		}

		/// <summary>
		/// Adds every row from record 1 on as a comment of tempPerson, so the person query must
		/// have set tempPerson first. A bad uid becomes 0 and a row with a bad id is skipped. The
		/// time, stored as UTC text, is parsed and turned into local time; an unparsable time
		/// throws, and doGetPerson turns that into failure.
		/// </summary>
		private void parseCommentRecord(int recordNumber, ArrayList record)
		{
			if (recordNumber >= 1)
			{
				int id;
				ulong uid;
				if (!UInt64.TryParse((string)record[3], out uid))
				{
					uid = 0;
				}
				if (Int32.TryParse((string)record[0], out id))
				{
					PhoneBookComment comment = new PhoneBookComment(id, DateTime.Parse((string)record[1]).ToLocalTime(), (string)record[2], uid);
					tempPerson.Comments.Add(comment);
				}
			}
		}

		/// <summary>
		/// When parsing fails, TryParse still writes 0 into tempId, so a non-numeric id reads as 0
		/// rather than -1.
		/// </summary>
		private void parseIdRecord(int recordNumber, ArrayList record)
		{
			if (recordNumber == 1)
			{
				Int32.TryParse((string)record[0], out tempId);
			}
		}

		/// <summary>
		/// Returns the phonebook row id for a number, or -1 when no row matches or both attempts
		/// fail.
		/// </summary>
		public int getEntryId(string number)
		{
			int id = -1;
			if (!doGetEntryId(number, out id, true) && connect())
			{
				doGetEntryId(number, out id, true);
			}
			return id;
		}

		/// <summary>
		/// Passing transaction false lets doAddEntry call this inside its own open transaction.
		/// tempId is set to -1 before the query, so a query that matches no row yields -1.
		/// </summary>
		private bool doGetEntryId(string number, out int id, bool transaction)
		{
			bool bSuccess = true;

			id = -1;

			if (transaction)
			{
				bSuccess = beginTransaction();
			}

			if (bSuccess)
			{
				tempId = -1;
				try
				{
					if (db.execSql("select id from phonebook where number = '" + quote(number) + "';\n", new recordCallback(parseIdRecord)) != 0)
					{
						bSuccess = false;
					}
					else
					{
						id = tempId;
					}
				}
				catch
				{
					bSuccess = false;
				}
				tempId = -1;

				if (transaction)
				{
					if (bSuccess)
					{
						bSuccess = commitTransaction();
					}
					else
					{
						rollbackTransaction();
					}
				}
			}

			return bSuccess;
		}

		/// <summary>
		/// The id is a phonebook entry id, not a person id: the query joins that entry to its
		/// person. Returns null when no entry matches or loading fails.
		/// </summary>
		public Person getPerson(int id)
		{
			Person p = null;
			if (!doGetPerson(id, out p, true) && connect())
			{
				doGetPerson(id, out p, true);
			}
			return p;
		}

		private bool doGetPerson(int id, out Person person, bool transaction)
		{
			person = null;
			bool bSuccess = true;

			if (transaction)
			{
				bSuccess = beginTransaction();
			}

			if (bSuccess)
			{
				tempPerson = null;
				try
				{
					if (db.execSql("select persons.id, name, description from phonebook inner join persons on phonebook.person_id = persons.id where phonebook.id = " + id + ";\n", new recordCallback(parsePersonRecord)) != 0)
					{
						bSuccess = false;
					}
					else if (tempPerson != null)
					{
						// Comments are loaded only when a person row was found; with none, the
						// call still succeeds and returns null.
						if (db.execSql("select id, time, comment, uid from comments where person_id = '" + tempPerson.Id + "';\n", new recordCallback(parseCommentRecord)) != 0)
						{
							bSuccess = false;
						}
						else
						{
							person = tempPerson;
						}
					}
				}
				catch
				{
					person = null;
					bSuccess = false;
				}
				// Cleared whether or not loading succeeded, so the next call starts from null.
				tempPerson = null;

				if (transaction)
				{
					if (bSuccess)
					{
						bSuccess = commitTransaction();
					}
					else
					{
						rollbackTransaction();
					}
				}
			}

			return bSuccess;
		}

		public int addEntry(string number, Person person)
		{
			int id = doAddEntry(number, person, true);
			if (id < 0 && connect())
			{
				id = doAddEntry(number, person, true);
			}
			return id;
		}

		/// <summary>
		/// Inserts the person, looks up its generated id, inserts the phonebook row, reads that
		/// row's id back and then inserts each comment, all in one transaction. Returns the new
		/// entry id, or -1 if any step fails.
		/// </summary>
		private int doAddEntry(string number, Person person, bool transaction)
		{
			int id = -1;
			bool bSuccess = true;
			Int32 person_id = -1;

			if (transaction)
			{
				bSuccess = beginTransaction();
			}

			if (bSuccess)
			{
				try
				{
					// Builds a lookup key for the new persons row from the binary form of the
					// current time times 1000 plus seq. For example, binary value B with seq 3
					// gives B*1000+3. seq grows on each call, so calls within one clock tick get
					// different keys.
					long time = (DateTime.Now.ToBinary() * 1000) + seq;
					seq++;
					if (db.execSql("insert into persons (key, name, description) values (" + time + ",'" + quote(person.Name) + "','" + quote(person.Description) + "');\n", null) != 0)
					{
						bSuccess = false;
					}
					else
					{
						tempId = -1;
						// Selecting on that key recovers the id that the database gave the person
						// row.
						if (db.execSql("select id from persons where key=" + time + ";\n", new recordCallback(parseIdRecord)) == 0)
						{
							person_id = tempId;
							if (db.execSql("insert into phonebook (number, person_id) values ('" + quote(number) + "'," + person_id + ");\n", null) != 0)
							{
								bSuccess = false;
							}
							else
							{
								// Passes transaction false so that no second begin is sent inside
								// the transaction already open here.
								if (doGetEntryId(number, out id, transaction: false))
								{
									// Every comment is tried even after one fails; any failure
									// resets id to -1 and the transaction is rolled back.
									foreach (PhoneBookComment comment in person.Comments)
									{
										if (db.execSql("insert into comments (person_id, time, comment, uid) values ('" + person_id + "','" + comment.Timestamp.ToUniversalTime().ToString() + "','" + quote(comment.Text) + "'," + comment.Uid + ");\n", null) != 0)
										{
											bSuccess = false;
										}
									}

									if (!bSuccess)
									{
										id = -1;
									}
								}
								else
								{
									bSuccess = false;
								}
							}
						}
						else
						{
							bSuccess = false;
						}
					}

				}
				catch
				{
					bSuccess = false;
				}

				if (transaction)
				{
					if (bSuccess)
					{
						bSuccess = commitTransaction();
					}
					else
					{
						rollbackTransaction();
					}
				}
			}

			// Also covers the commit: a failed commit returns -1 too.
			if (!bSuccess)
			{
				id = -1;
			}

			return id;
		}

		public bool setEntry(int id, string number, Person person)
		{
			bool bSuccess = doSetEntry(id, number, person, null, true);
			if (!bSuccess && connect())
			{
				bSuccess = doSetEntry(id, number, person, null, true);
			}
			return bSuccess;
		}

		public bool setEntry(int id, string number, Person person, PhoneBookComment newComment)
		{
			bool bSuccess = doSetEntry(id, number, person, newComment, true);
			if (!bSuccess && connect())
			{
				bSuccess = doSetEntry(id, number, person, newComment, true);
			}
			return bSuccess;
		}

		private bool doSetEntry(int id, string number, Person person, PhoneBookComment newComment, bool transaction)
		{
			bool bSuccess = true;
			int person_id = -1;

			if (transaction)
			{
				bSuccess = beginTransaction();
			}

			if (bSuccess)
			{
				try
				{
					person_id = person.Id;

					// The persons update is skipped for an unchanged person, but the phonebook
					// number is always rewritten. Changed flags are left for the caller to reset.
					if (person.Changed)
					{
						if (db.execSql("update persons set name='" + quote(person.Name) + "', description='" + quote(person.Description) + "' where id = " + person.Id + ";\n", null) != 0)
						{
							bSuccess = false;
						}
					}

					if (bSuccess)
					{
						if (db.execSql("update phonebook set number='" + quote(number) + "' where id = " + id + ";\n", null) != 0)
						{
							bSuccess = false;
						}
						else
						{
							if (newComment != null)
							{
								// The new comment is inserted inside the same transaction, so a
								// failed insert also rolls back the number and person updates.
								bSuccess = doAddComment(person_id, newComment, false);
							}
						}
					}
				}
				catch
				{
					bSuccess = false;
				}

				if (transaction)
				{
					if (bSuccess)
					{
						bSuccess = commitTransaction();
					}
					else
					{
						rollbackTransaction();
					}
				}
			}

			return bSuccess;
		}

		public bool deleteEntry(int id)
		{
			bool bSuccess = doDeleteEntry(id, true);
			if (!bSuccess && connect())
			{
				bSuccess = doDeleteEntry(id, true);
			}
			return bSuccess;
		}

		private bool doDeleteEntry(int id, bool transaction)
		{
			bool bSuccess = true;

			if (transaction)
			{
				bSuccess = beginTransaction();
			}

			if (bSuccess)
			{
				try
				{
					// Deletes the persons row linked to the entry, found through a subquery on the
					// phonebook id; the statement names no other table to delete from.
					if (db.execSql("delete from persons where id in (select person_id from phonebook where id = " + id + ");\n", null) != 0)
					{
						bSuccess = false;
					}
				}
				catch
				{
					bSuccess = false;
				}

				if (transaction)
				{
					if (bSuccess)
					{
						bSuccess = commitTransaction();
					}
					else
					{
						rollbackTransaction();
					}
				}
			}

			return bSuccess;
		}

		public bool addComment(int personId, PhoneBookComment comment)
		{
			bool bSuccess = doAddComment(personId, comment, true);
			if (!bSuccess && connect())
			{
				bSuccess = doAddComment(personId, comment, true);
			}
			return bSuccess;
		}

		private bool doAddComment(int personId, PhoneBookComment comment, bool transaction)
		{
			bool bSuccess = true;

			if (transaction)
			{
				bSuccess = beginTransaction();
			}

			if (bSuccess)
			{
				try
				{
					// The timestamp is stored as UTC text, which parseCommentRecord converts back
					// to local time.
					if (db.execSql("insert into comments (person_id, time, comment, uid) values ('" + personId + "','" + comment.Timestamp.ToUniversalTime().ToString() + "','" + quote(comment.Text) + "'," + comment.Uid + ");\n", null) != 0)
					{
						bSuccess = false;
					}
				}
				catch
				{
					bSuccess = false;
				}

				if (transaction)
				{
					if (bSuccess)
					{
						bSuccess = commitTransaction();
					}
					else
					{
						rollbackTransaction();
					}
				}
			}

			return bSuccess;
		}

		public bool setComment(PhoneBookComment comment)
		{
			bool bSuccess = doSetComment(comment, true);
			if (!bSuccess && connect())
			{
				bSuccess = doSetComment(comment, true);
			}
			return bSuccess;
		}

		private bool doSetComment(PhoneBookComment comment, bool transaction)
		{
			bool bSuccess = true;

			if (transaction)
			{
				bSuccess = beginTransaction();
			}

			if (bSuccess)
			{
				try
				{
					// An unchanged comment sends no update but still opens and commits an empty
					// transaction. Only the text is written, never the timestamp or uid.
					if (comment.Changed)
					{
						if (db.execSql("update comments set comment='" + quote(comment.Text) + "' where id = " + comment.Id + ";\n", null) != 0)
						{
							bSuccess = false;
						}
					}
				}
				catch
				{
					bSuccess = false;
				}

				if (transaction)
				{
					if (bSuccess)
					{
						bSuccess = commitTransaction();
					}
					else
					{
						rollbackTransaction();
					}
				}
			}

			return bSuccess;
		}

		public bool deleteComment(int id)
		{
			bool bSuccess = doDeleteComment(id, true);
			if (!bSuccess && connect())
			{
				bSuccess = doDeleteComment(id, true);
			}
			return bSuccess;
		}

		private bool doDeleteComment(int id, bool transaction)
		{
			bool bSuccess = true;

			if (transaction)
			{
				bSuccess = beginTransaction();
			}

			if (bSuccess)
			{
				try
				{
					if (db.execSql("delete from comments where id = " + id + ";\n", null) != 0)
					{
						bSuccess = false;
					}
				}
				catch
				{
					bSuccess = false;
				}

				if (transaction)
				{
					if (bSuccess)
					{
						bSuccess = commitTransaction();
					}
					else
					{
						rollbackTransaction();
					}
				}
			}

			return bSuccess;
		}

		/// <summary>
		/// Skips record 0 and turns each later row into an entry keyed by its number. Because
		/// overwrite is false, a number seen twice keeps its first entry.
		/// </summary>
		private void parsePhoneBook(int recordNumber, ArrayList record)
		{
			if (recordNumber != 0)
			{
				int id, personId;
				if (Int32.TryParse((string)record[0], out id) && Int32.TryParse((string)record[1], out personId))
				{
					PhoneBookEntry entry = new PhoneBookEntry(id, (string)record[2], (string)record[3], personId);
					tempPhoneBook.setEntry(entry.Number, entry, false);
				}
			}
		}

		/// <summary>
		/// Returns a newly built PhoneBook, or null if both attempts fail.
		/// </summary>
		public PhoneBook getPhoneBook(ref bool abort)
		{
			PhoneBook pb = null;
			if (!doGetPhoneBook(out pb, ref abort, true) && connect())
			{
				doGetPhoneBook(out pb, ref abort, true);
			}
			return pb;
		}

		private bool doGetPhoneBook(out PhoneBook phoneBook, ref bool abort, bool transaction)
		{
			bool bSuccess = true;

			phoneBook = null;

			if (transaction)
			{
				bSuccess = beginTransaction();
			}

			if (bSuccess)
			{
				// A new book on each call, so rows from a failed load never reach the returned
				// one.
				tempPhoneBook = new PhoneBook();
				try
				{
					if (db.execSql("select phonebook.id, person_id, number, name from phonebook inner join persons on phonebook.person_id = persons.id;\n", new recordCallback(parsePhoneBook)) != 0)
					{
						bSuccess = false;
					}
					else
					{
						phoneBook = tempPhoneBook;
						tempPhoneBook = null;
					}
				}
				catch
				{
					phoneBook = null;
					bSuccess = false;
				}
				tempPhoneBook = null;

				if (transaction)
				{
					if (bSuccess)
					{
						commitTransaction();
					}
					else
					{
						rollbackTransaction();
					}
				}
			}

			return bSuccess;
		}

		/// <summary>
		/// Sends the word followed by transaction, e.g. begin becomes "begin transaction;". A null
		/// db throws inside the try, so this returns false before connect has run, and that sends
		/// the public methods into their reconnect path.
		/// </summary>
		private bool transaction(string what)
		{
			bool bSuccess = true;
			try
			{
				if (db.execSql(what + " transaction;", null) != 0)
				{
					bSuccess = false;
				}
			}
			catch
			{
				bSuccess = false;
			}

			return bSuccess;
		}

		private bool beginTransaction()
		{
			return transaction("begin");
		}

		private bool commitTransaction()
		{
			return transaction("commit");
		}

		private bool rollbackTransaction()
		{
			return transaction("rollback");
		}
	}

}
