/*
 * Runs a concurrency test for a Sterling database when the button is clicked. It activates an
 * engine, registers a file-system-backed database with a KeyAndData table keyed by Key, and clears
 * the database. It then starts twenty threads that each save five records. After all threads
 * finish, it flushes the database, loads every stored key back through a query, and writes the
 * records as XML to the file named in the text box. A checkbox decides whether saves go through a
 * shared lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Threading;

using Wintellect.Sterling;
using Wintellect.Sterling.Server.FileSystem;
using Wintellect.Sterling.Database;
using System.Windows;


using System.Windows.Controls;

namespace TestModifiableWpf
{
    /// <summary>
    /// Logique d'interaction pour MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public const UInt32 nbAdds = 5;
        public const UInt32 numberOfThreads = 20;
        public const bool MultiThreads = true;

        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every saver thread reads this flag. It is set from the checkbox before any thread
        /// starts, so it stays fixed during a run.
        /// </summary>
        public bool threadSafeSaving = false;
        private object lockThis = new object();
        /// <summary>
        /// When threadSafeSaving is false, threads call Save concurrently. When it is true, the
        /// single lockThis object lets only one Save run at a time across all threads.
        /// </summary>
        public void SaveDataThreadSafeOrNot<T>(ISterlingDatabaseInstance MyBase, T dat) where T : class, new()
        {
            if (!threadSafeSaving)
            {
                MyBase.Save<T>(dat);
            }
            else
            {
                lock (lockThis)
                {
                    MyBase.Save<T>(dat);
                }
            }
        }

        public class KeyAndData
        {
            public UInt64 Key;
            public Data data;
        }

        /// <summary>
        /// The thread's name carries its first key; for example, a thread named 15 saves keys 15
        /// through 19. One KeyAndData instance is reused, so each Save sees the key set in that
        /// iteration.
        /// </summary>
        private void DataSaverThread(ISterlingDatabaseInstance MyBase)
        {
            UInt32 initial32 = System.Convert.ToUInt32(Thread.CurrentThread.Name);
            KeyAndData toSave = new KeyAndData();
            toSave.Key = 1; // Not a key new not saved data, but a key of initial value of the table, used to create new keys
            toSave.data = new Data();
            toSave.data.Something = 1;
            toSave.data.AList = new List<int>(2);
            toSave.data.AList.Add(1);
            toSave.data.AList.Add(2);

            for (UInt32 i = initial32; i < nbAdds + initial32; i++)
            {
                toSave.Key = i;
                SaveDataThreadSafeOrNot<KeyAndData>(MyBase, toSave);
            }
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            threadSafeSaving = checkBoxThreadSafe.IsChecked == true;
            SterlingEngine engine = new SterlingEngine();
            try
            {
                engine.Activate();

                // This saved the values as in the file.
                FileSystemDriver fileSystem = new FileSystemDriver();
                ISterlingDatabaseInstance MyBase = (fileSystem == null) ? engine.SterlingDatabase.RegisterDatabase<BaseDeclaration>() : engine.SterlingDatabase.RegisterDatabase<BaseDeclaration>(fileSystem);
                ITableDefinition TableDefinition = MyBase.CreateTableDefinition<KeyAndData, UInt64>(t => t.Key);
                // The database is purged before the table definition is registered, so the run
                // starts without earlier records.
                MyBase.Purge();
                MyBase.RegisterTableDefinition(TableDefinition);

                // Then we can try to save the same data again from several threads, and see if it work.
                List<Thread> threads = new List<Thread>((int) numberOfThreads);
                for (UInt32 i = 0; i < numberOfThreads; i++)
                {
                    threads.Add(new Thread(new ThreadStart(() => DataSaverThread(MyBase))));
                    // Each name is i times nbAdds, so the twenty threads cover keys 0 to 99
                    // without overlapping ranges.
                    threads[(int)i].Name = (i * nbAdds).ToString();
                }
                for (int i = 0; i < numberOfThreads; i++)
                    threads[i].Start();
                // Joining every thread before Flush ensures all saves have been issued before the
                // data is flushed and queried.
                for (int i=0; i<numberOfThreads; i++)
                    threads[i].Join();

                MyBase.Flush();

                // And we verify if all the datas are saved by reloading the file.
                var transaction = from key in MyBase.Query<KeyAndData, UInt64>()
                                              select MyBase.Load<KeyAndData>(key.Key);

                // The query is deferred: Load runs for each key only when the sequence is
                // enumerated during serialization.
                XmlSerializer ox = new XmlSerializer(typeof(List<KeyAndData>));
                using (System.IO.TextWriter writer = new System.IO.StreamWriter(textBoxFileName.Text))
                {
                    try
                    {
                        ox.Serialize(writer, (List<KeyAndData>)transaction);
                    }
                    catch
                    {
                        // If the direct cast throws, the query is enumerated into a list sized
                        // from its count, and that list is serialized instead. Count and foreach
                        // each enumerate the query, so each key is loaded twice.
                        List<KeyAndData> tx = new List<KeyAndData>();
                        tx.Capacity = transaction.Count();
                        foreach (KeyAndData dat in transaction)
                        {
                            tx.Add(dat);
                        }
                        ox.Serialize(writer, tx);
                    }
                }
            }
            finally
            {
                // The engine is disposed even when a step throws; the confirmation message appears
                // only after the export completes.
                if (engine != null)
                    engine.Dispose();
            }
            MessageBox.Show("Exportation terminated");
        }
    }

    /// <summary>
    /// This is a test data class
    /// </summary>
    public class Data
    {
        public UInt64 Something;
        public List<int> AList;
    }

    /// <summary>
    /// Declares no tables of its own; the KeyAndData table is added at run time through
    /// RegisterTableDefinition.
    /// </summary>
    public class BaseDeclaration : BaseDatabaseInstance
    {
        protected override List<ITableDefinition> RegisterTables()
        {
            return new List<ITableDefinition>();
        }
    }
}
