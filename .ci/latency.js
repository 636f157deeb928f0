// Passes 127.0.0.1:PORT to 127.0.0.1:PORT+10, holding each answer a few milliseconds, as a network
// would. Mono's HttpWebRequest aborts a request whose answer arrives before it has seen the body's
// write end, and the storage client then retries a step that the server has already carried out.
const net = require('net');
for (const port of process.argv.slice(2).map(Number)) {
  net.createServer(client => {
    const server = net.connect(port + 10, '127.0.0.1');
    client.pipe(server);
    server.on('data', data => setTimeout(() => client.write(data), 5));
    server.on('end', () => setTimeout(() => client.end(), 5));
    client.on('error', () => server.destroy());
    server.on('error', () => client.destroy());
  }).listen(port, '127.0.0.1');
}
