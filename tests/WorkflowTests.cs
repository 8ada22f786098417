/*
 * Checks that a transaction with its jobs, a user with impersonated users, and library process
 * info survive a BinaryFormatter round trip. It also checks how the Properties and VarsConfig
 * collections look up entries by name.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TelreVex.Interface;
using TelreVex.Interface.Property;
using TelreVex.Interface.Services;
using Xunit;

namespace TelreVex.Tests
{
    public class WorkflowTests
    {
        [Fact]
        public void TransactionWithJobsSurvivesSerialization()
        {
            KCSTransaction trx = new KCSTransaction(3, 7) { Name = "Assunzione", Step = EventStep.STEP2 };
            KCSJob primo = new KCSJob(10) { Description = "primo", DateTrans = new DateTime(2026, 1, 2) };
            KCSJob tolto = new KCSJob(11);
            KCSJob secondo = new KCSJob(12) { XMLRequest = "<req/>", BlockOrgUnitCode = 5 };
            trx.Jobs.Add(primo);
            trx.Jobs.Add(tolto);
            trx.Jobs.Add(secondo);
            // Removing the middle job checks that the copy keeps only the remaining two, in the
            // order they were added.
            trx.Jobs.Remove(tolto);
            KCSUser user = new KCSUser(1, "mrossi");
            user.ImpersonateUsers.Add(new KCSUser(1, "lbianchi"));
            LibraryProcessInfo info = new LibraryProcessInfo(4, "PdfExtractor");
            info.ParamsConfig["Cartella"] = "in";

            object[] copy;
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // All three objects go into one array, so a single serialize and deserialize call
                // covers them all.
                formatter.Serialize(stream, new object[] { trx, user, info });
                stream.Position = 0;
                copy = (object[])formatter.Deserialize(stream);
            }

            KCSTransaction trxCopy = (KCSTransaction)copy[0];
            // UniqueID is compared with the original's, so it must survive deserialization as
            // stored state.
            Assert.Equal(trx.UniqueID, trxCopy.UniqueID);
            Assert.Equal(7, trxCopy.IDTransaction);
            Assert.Equal("Assunzione", trxCopy.Name);
            Assert.Equal(EventStep.STEP2, trxCopy.Step);
            Assert.Equal(2, trxCopy.Jobs.Count);
            Assert.Equal(primo.UniqueID, trxCopy.Jobs[0].UniqueID);
            Assert.Equal("primo", trxCopy.Jobs[0].Description);
            Assert.Equal(new DateTime(2026, 1, 2), trxCopy.Jobs[0].DateTrans);
            Assert.Equal(12, trxCopy.Jobs[1].IDJob);
            Assert.Equal("<req/>", trxCopy.Jobs[1].XMLRequest);
            Assert.Equal(5, trxCopy.Jobs[1].BlockOrgUnitCode);
            Assert.Equal("lbianchi", ((KCSUser)copy[1]).ImpersonateUsers[0].UserName);
            Assert.Equal("in", ((LibraryProcessInfo)copy[2]).ParamsConfig["Cartella"]);
        }

        [Fact]
        public void PropertiesFindFirstNameIgnoringCase()
        {
            Properties props = new Properties();
            props.Add(new Property(1) { Nome = "CodiceFiscale", Valore = "primo" });
            props.Add(new Property(2) { Nome = "codicefiscale", Valore = "secondo" });

            // When two names differ only in case, the lookup is expected to return the one added
            // first. An unknown name gives null rather than an exception.
            Assert.Equal("primo", props["CODICEFISCALE"].Valore);
            Assert.Null(props["Cognome"]);
        }

        [Fact]
        public void VarsConfigFindsNameIgnoringCaseAndSpaces()
        {
            VarsConfig vars = new VarsConfig();
            vars.Add(new VarConfig(" PathLog", "primo"));
            vars.Add(new VarConfig("pathlog", "secondo"));

            // Leading and trailing spaces are ignored on both the stored name and the lookup key,
            // along with case.
            Assert.Equal("primo", vars["PATHLOG  "].Value);
            Assert.Null(vars["PathTmp"]);
        }
    }
}
