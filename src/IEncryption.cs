/// <summary>
/// Encrypts text with a password; TryDecrypt gives false where the text does not decrypt.
/// </summary>
public interface IEncryption {
	string Encrypt(string plainText, string password);
	bool TryDecrypt(string cipherText, string password, out string plainText);
}
