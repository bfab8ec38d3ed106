/*
 * Queries the authors table in the local pubs database using Windows authentication, then prints
 * the client connection id and the first column of every row.
 */
using System;
using System.Data.SqlClient;

namespace ConsoleApplication1
{
    class Program
    {
        static void Main(string[] args)
        {
            using (SqlConnection connection = new SqlConnection("server=.;database=pubs;integrated security=sspi"))
            {
                using (SqlCommand command = new SqlCommand("select * from authors", connection))
                {
                    // The connection must be open before ExecuteReader runs.
                    connection.Open();
                    Console.WriteLine("connection id = {0}", connection.ClientConnectionId);
                    var reader = command.ExecuteReader();

                    while (reader.Read())
                    {
                        // Ordinal 0 is the table's first column under select *.
                        Console.WriteLine("author_id = {0}", reader[0]);
                    }
                }
            }
        }
    }
}
