using System;
using System.Data.SqlClient;

namespace ConsoleApplication1
{
    class Program
    {
        static void Main(string[] args)
        {
            // Nested using blocks dispose the command, then the connection, even when an exception
            // is thrown.
            using (SqlConnection conn = new SqlConnection("server=.;database=pubs;integrated security=sspi")) {
                using (SqlCommand comm = new SqlCommand("select * from authors", conn)) {
                    conn.Open();
                    SqlDataReader reader = comm.ExecuteReader();
                    while (reader.Read()) {
                        // reader[0] takes the first column of select *, so the printed id depends on
                        // the authors table's column order.
                        Console.WriteLine("author_id = {0}", reader[0]);
                    }
                }
            }
        }
    }
}
