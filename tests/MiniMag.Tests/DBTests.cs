/*
 * Checks the db object on a fresh database from Baza, which also sets the thread culture to pl-PL.
 * The three tests cover a repeated unique key, a date typed in that culture's format, and an
 * invalid statement. Each test opens its own database, so no rows carry over between them.
 */
using System;
using System.Data;
using Xunit;

namespace MiniMag.Tests
{
    /// <summary>
    /// Reguły warstwy bazy (DB) na świeżej bazie minimag.sdf
    /// </summary>
    [Collection("MainForm")]
    public class DBTests
    {
        [Fact]
        public void PowtorzonyKluczUnikalnyZwracaFalszBezKomunikatu()
        {
            using (new Baza())
            {
                DB db = new DB(true);
                // The apostrophe in the first value must not break the statement. The second call
                // for the same name is expected to replace the value, as the final read of FA
                // shows.
                Assert.True(db.UpdateOrInsertParametry("prefix", "FV'"));
                Assert.True(db.UpdateOrInsertParametry("prefix", "FA"));
                Assert.False(db.SQLCmd("insert into parametry(nazwa,wartosc) values('prefix','x')", null, SqlDB.ValidateKey.Check));
                Assert.False(db.SQLCmd("insert into parametry(nazwa,wartosc) values('prefix','x')", null, SqlDB.ValidateKey.Critical));
                Assert.Equal("FA", db.GetValueSQL("select wartosc from parametry where nazwa='prefix'"));
            }
        }

        [Fact]
        public void DataWFormacieKulturyPoprawianaIPonawiana()
        {
            using (new Baza())
            {
                DB db = new DB(true);
                // The date is in pl-PL day.month.year form, yet the insert is expected to succeed
                // and store 5 March 2024.
                Assert.True(db.SQLCmd("insert into przeceny (pid_tow, id_ceny, wartosc, data_utw) values(1, 1, 2.50, '05.03.2024')", null, SqlDB.ValidateKey.ShutUp));
                Assert.Equal(new DateTime(2024, 3, 5), (DateTime)db.GetValueSQL("select data_utw from przeceny where data_utw > '04.03.2024'"));
                Assert.Equal(1, (int)db.GetValueSQL("select count(*) from przeceny"));
                Assert.Equal(2.50m, (decimal)db.GetDTFromDB("select wartosc from przeceny where data_utw = '05.03.2024'").Rows[0]["wartosc"]);
            }
        }

        [Fact]
        public void BlednePolecenieDajeBladIPustaTabele()
        {
            using (new Baza())
            {
                DB db = new DB(true);
                string err;
                DataTable dt = db.GetDTFromDB("select brak from parametry", out err);
                Assert.NotNull(err);
                Assert.Equal(0, dt.Rows.Count);
                Assert.False(db.SQLCmd("update brak set x=1", null, SqlDB.ValidateKey.ShutUp));
            }
        }
    }
}
