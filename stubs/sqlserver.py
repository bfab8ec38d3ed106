# Stand-in for SQL Server, not SQL Server: loads the SQL script named on the command line into an
# in-memory SQLite database and speaks just enough TDS on 127.0.0.1:1433 for System.Data.SqlClient:
# pre-login, login (any is accepted) and SQL batch, one client at a time.
import socket, sqlite3, struct, sys

db = sqlite3.connect(':memory:')
db.executescript(open(sys.argv[1]).read())
done = b'\xfd' + bytes(12)

def name(s):
    return bytes([len(s)]) + s.encode('utf-16le')

server = socket.create_server(('127.0.0.1', 1433))
while True:
    client = server.accept()[0]
    packets = client.makefile('rb')
    while len(header := packets.read(8)) == 8:
        data = packets.read(struct.unpack('>H', header[2:4])[0] - 8)
        if header[0] == 0x12:  # pre-login: version 11, no encryption
            reply = b'\0\0\x0b\0\x06\x01\0\x11\0\x01\xff\x0b' + bytes(5) + b'\x02'
        elif header[0] == 0x10:  # login
            ack = b'\x01\x74\0\0\x04' + name('sqlserver.py') + bytes(4)
            reply = b'\xad' + struct.pack('<H', len(ack)) + ack + done
        else:  # SQL batch after its headers; columns go back as nvarchar
            rows = db.execute(data[struct.unpack('<I', data[:4])[0]:].decode('utf-16le'))
            reply = b'\x81' + struct.pack('<H', len(rows.description)) + b''.join(
                bytes(6) + b'\xe7\x40\x1f\x09\x04\xd0\0\x34' + name(c[0]) for c in rows.description)
            for row in rows:
                values = [str(v).encode('utf-16le') for v in row]
                reply += b'\xd1' + b''.join(struct.pack('<H', len(v)) + v for v in values)
            reply += done
        while reply:
            part, reply = reply[:4088], reply[4088:]
            client.sendall(struct.pack('>BBHHBB', 4, not reply, len(part) + 8, 0, 1, 0) + part)
    client.close()
