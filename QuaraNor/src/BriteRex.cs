/*
 * Keeps one transaction record per application and terminal id in a shared semicolon-delimited
 * file, revmgr.dat, so that transaction state and its identifier survive between runs. Each state
 * method takes the static lock, loads the whole file, changes one record and writes the whole file
 * back. Transactions are expected to go through BeginTransaction, then FinalizeTransaction, then
 * EndTransaction. A later BeginTransaction reopens a closed record under a new identifier.
 * GetWsBinding separately builds a WCF binding that matches a URI scheme.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using QuaraNor.Management;
using System.Security.Cryptography;

namespace QuaraNor
{
    class BriteRex
    {
        /// <summary>
        /// Static, so every instance in the process shares one lock and a load-modify-save cycle on
        /// the common file is not interleaved with another.
        /// </summary>
        private static Object file_lock = new Object();

        /// <summary>
        /// One line of the state file, with its fields kept in the order
        /// app;tid;state;timestamp;uuid used by both the parsing constructor and ToString.
        /// </summary>
        class RevItem
        {
            public ETransactionState state;
            public POS_APPS app;
            public string tid;
            public DateTime datetime;
            public Guid trx_uuid;

            public RevItem()
            {
            }

            /// <summary>
            /// Throws if the line has fewer than five parts or any field fails to parse, and Load
            /// fails with it. Enums are read by the names ToString writes, and the guid as 32 hex
            /// digits with no hyphens.
            /// </summary>
            public RevItem(string line)
            {
                string[] parts = line.Split(';');

                this.app = (POS_APPS)Enum.Parse(typeof(POS_APPS), parts[0]);
                this.tid = parts[1];
                this.state = (ETransactionState)Enum.Parse(typeof(ETransactionState), parts[2]);
                this.datetime = DateTime.ParseExact(parts[3], "yyyyMMddHHmmss", null);
                this.trx_uuid = Guid.ParseExact(parts[4], "N");
            }

            public override string ToString()
            {
                return string.Format("{0};{1};{2};{3};{4}", app, tid, state, datetime.ToString("yyyyMMddHHmmss"), trx_uuid.ToString("N"));
            }
        }

        /// <summary>
        /// Reads the whole file on every call. An empty file yields an empty list, which is why the
        /// constructor creates the file up front.
        /// </summary>
        List<RevItem> Load()
        {
            var content = File.ReadAllLines(file_path.FullName);
            return new List<RevItem>(Array.ConvertAll(content, i => new RevItem(i)));
        }

        /// <summary>
        /// Overwrites the entire file from the list, so a caller must hold file_lock from its Load
        /// to this Save or another writer's change is lost.
        /// </summary>
        void Save(List<RevItem> src)
        {
            File.WriteAllLines(file_path.FullName, Array.ConvertAll(src.ToArray(), i => i.ToString()));
        }

        protected BrateVel bratevel;
        POS_APPS app;
        FileInfo file_path;

        protected BriteRex(POS_APPS app, BrateVel bratevel)
        {
            this.app = app;
            this.bratevel = bratevel;
            // Created empty when missing, so the first Load returns no records instead of throwing
            // for a missing file.
            this.file_path = new FileInfo(Path.Combine(bratevel.config.files_path, "revmgr.dat"));

            if (!file_path.Exists)
                this.file_path.Create().Dispose();
        }

        protected enum ETransactionState
        {
            OPEN,   // otwarta - beginTransaction
            CLOSE,  // zakonczona - endTransaction
            FINALIZE    // zatwierdzona - finalizeTransaction
        };
        
        /// <summary>
        /// Rozpoczęcie nowej transakcji
        /// </summary>
        /// <param name="trx_uuid"></param>
        /// <returns></returns>
        protected ETransactionState BeginTransaction(out Guid trx_uuid)
        {
            lock (file_lock)
            {
                var revision = Load();

                // Records are keyed by the pair app and bratevel.tid. This branch adds one only
                // when the pair is absent, so each pair has at most one record.
                if (!revision.Exists(s => s.app == this.app && s.tid == this.bratevel.tid))
                {
                    trx_uuid = Guid.NewGuid();

                    revision.Add(new RevItem()
                    {
                        app = this.app,
                        tid = this.bratevel.tid,
                        state = ETransactionState.OPEN,
                        datetime = DateTime.Now,
                        trx_uuid = trx_uuid
                    });
                    Save(revision);

                    return ETransactionState.OPEN;
                }
                else
                {
                    RevItem item = revision.First(s => s.app == this.app && s.tid == this.bratevel.tid);

                    // Only a closed transaction is reopened, with a fresh identifier. An OPEN or
                    // FINALIZE record is returned unchanged with its old identifier, so the caller
                    // can see that an unfinished transaction exists and continue it.
                    if (item.state == ETransactionState.CLOSE)
                    {
                        item.state = ETransactionState.OPEN;
                        item.trx_uuid = Guid.NewGuid();
                        Save(revision);
                    }
                    trx_uuid = item.trx_uuid;

                    return item.state;
                }
            }
        }

        /// <summary>
        /// Zatwierdzanie transakcji
        /// </summary>
        /// <returns></returns>
        protected Guid FinalizeTransaction()
        {
            lock (file_lock)
            {
                var revision = Load();
                // First throws when the pair has no record, so BeginTransaction must have run for
                // this app and terminal.
                var item = revision.First(s => s.app == this.app && s.tid == this.bratevel.tid);

                if (item.state == ETransactionState.CLOSE)
                    throw new Exception("Nieprawidłowy stan transakcji: "+item.state.ToString());

                // OPEN moves to FINALIZE and is saved. An already finalized record is returned
                // without a write, so a repeated call gives the same identifier.
                if (item.state != ETransactionState.FINALIZE)
                {
                    item.state = ETransactionState.FINALIZE;
                    Save(revision);
                }

                return item.trx_uuid;
            }
        }

        /// <summary>
        /// Kończenie transakcji
        /// </summary>
        protected void EndTransaction()
        {
            lock (file_lock)
            {
                var revision = Load();
                RevItem item = revision.First(s => s.app == this.app && s.tid == this.bratevel.tid);

                // Closes whatever the previous state was. The next BeginTransaction then issues a
                // new identifier.
                item.state = ETransactionState.CLOSE;
                Save(revision);
            }
        }

        /// <summary>
        /// An https URI gets transport security with a client certificate, and an http URI gets a
        /// plain binding. Any other scheme throws.
        /// </summary>
        protected System.ServiceModel.Channels.Binding GetWsBinding(Uri uri)
        {
            if (uri.Scheme == Uri.UriSchemeHttps)
            {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding(System.ServiceModel.BasicHttpSecurityMode.Transport);
                result.Security.Transport.ClientCredentialType = System.ServiceModel.HttpClientCredentialType.Certificate;
                return result;
            }
            else if (uri.Scheme == Uri.UriSchemeHttp)
            {
                return new System.ServiceModel.BasicHttpBinding();
            }
            else
                throw new Exception("Nieobsługiwany protokół");
        }
    }
}
