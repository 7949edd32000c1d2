using System.Runtime.CompilerServices;

// The tests reach the internal RSA key generation and cipher code.
[assembly: InternalsVisibleTo("Tests")]
