// Stand-in for the native driver's port object (CPort), continued. Not the real driver.

public unsafe partial struct CPort
{
    public bool HSMEncrypt(byte ubKeyIndex, tAESMode enAESMode, byte* pubPlaintext, uint udwPlaintextLength, byte* pubIV, byte ubIVLength, byte* pubKeyDiversification, byte ubKeyDiversificationLength)
    {
        return true;
    }

    public bool HSMDecrypt(byte ubKeyIndex, tAESMode enAESMode, byte* pubCiphertext, uint udwCiphertextLength, byte* pubIV, byte ubIVLength, byte* pubKeyDiversification, byte ubKeyDiversificationLength)
    {
        return true;
    }

    public bool HSMGetRandomData(uint udwRandomDataLength)
    {
        return true;
    }

    public bool HSMGetChallenge()
    {
        return true;
    }

    public bool HSMAuthenticate(byte* pubSignedChallenge, uint udwSignedChallengeLength)
    {
        return true;
    }

    public bool HSM_SetPublicCertificate(byte* pubPublicCertificate, uint udwPublicCertificateLength)
    {
        return true;
    }

    public bool HSM_SetWrappingKey(byte* pubWrappingKey, uint udwWrappingKeyLength, byte* pubIV, byte ubIVLength, tHSMWrappingAlgorithm enHSMWrappingAlgorithm)
    {
        return true;
    }

    public bool HSM_SetAESKey(byte ubKeyIndex, byte* pubAESKey, uint udwAESKeyLength, byte* pubIV, byte ubIVLength, tHSMWrappingAlgorithm enHSMWrappingAlgorithm)
    {
        return true;
    }
}
