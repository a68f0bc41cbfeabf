/*
 * Wraps a PKCS#11 module through Pkcs11Interop to list slots, wait for token insertion or removal,
 * create RSA key pairs, store X.509 certificates, sign data and check what a token holds. Most
 * public methods load the module afresh and pick a slot, where slot ID 0 means the first slot
 * holding a token. They then open a session, log in with the PIN when private objects are
 * involved, and let using blocks dispose the session and module. Keys and certificates are tied
 * together only by a shared CKA_ID: GenerateKeyPair creates and returns it, and the import, sign
 * and verify methods find objects by it. Verify checks signatures from the SHA-1 RSA mechanism
 * off-token using a certificate's public key.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Resources;

using Net.Pkcs11Interop.HighLevelAPI;
using Net.Pkcs11Interop.Common;

namespace MonitorLIB
{
    public class eTokenSW
    {
        /// <summary>
        /// Native helper library used only by ImportarCertificado; it is looked up by the usual DLL
        /// search when that entry point is first called.
        /// </summary>
        private const string ETOKENLIBDLLPATH = "PKCS11SW.dll";
        /// <summary>
        /// PKCS#11 module loaded by every Pkcs11 instance in this class; it is a static,
        /// non-readonly field, so changing it affects all later calls in the process.
        /// </summary>
        private static string DLLPATH = "etpkcs11.dll";

        /// <summary>
        /// C calling convention; with default marshaling the strings go out as ANSI character
        /// pointers and ckaID as a pointer to its first byte.
        /// </summary>
        [DllImport(ETOKENLIBDLLPATH, EntryPoint = "ImportarCertificado", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        private static extern void ImportarCertificado(int slot, string pPin, string file, string labelCD, byte[] ckaID);

        /// <summary>
        /// Lists the slots the module reports and turns each readable one into a SlotSW tagged as a
        /// TOKEN medium, using a module instance created and disposed within this call.
        /// </summary>
        public static List<SlotSW> GetSlots()
        {
            List<SlotSW> retorno = new List<SlotSW>();
            using (Pkcs11 pkcs11 = new Pkcs11(DLLPATH, true))
            {
                // false asks for every slot, not only those holding a token, so empty readers are
                // visited too and end up in the catch below.
                List<Slot> slotList = pkcs11.GetSlotList(false);
                for (int i = 0; i < slotList.Count; i++)
                {
                    // A failure reading one slot, such as an empty reader whose token info cannot
                    // be read, drops only that slot and the loop goes on, so the result holds just
                    // slots whose slot and token info both loaded.
                    try
                    {
                        SlotInfo slotInfo = slotList[i].GetSlotInfo();
                        TokenInfo tokenInfo = slotList[i].GetTokenInfo();

                        SlotSW slot = new SlotSW();
                        slot.SlotID = slotInfo.SlotId;
                        slot.SlotName = slotInfo.SlotDescription;
                        slot.ManufacterID = tokenInfo.ManufacturerId;
                        slot.TokenLabel = tokenInfo.Label;
                        slot.Model = tokenInfo.Model;
                        slot.type = MidiaType.TOKEN;
                        // Every slot that reaches this line had its token info read, which is why
                        // isPresent is set true unconditionally.
                        slot.isPresent = true;

                        retorno.Add(slot);

                    }
                    catch (Exception ex1)
                    {
                    }
                }
            }
            // An empty list means no slot had a readable token; a failure creating the module
            // itself is not caught here and reaches the caller.
            return retorno;
        }

        /// <summary>
        /// error stays -1 when loading the module throws; otherwise it carries the inner overload's
        /// code, 0 or 5000.
        /// </summary>
        public static bool VerifyTokenPresent(ulong slotID, out int error)
        {
            error = -1;
            try
            {
                using (Pkcs11 pkcs11 = new Pkcs11(DLLPATH, false))
                {
                    return VerifyTokenPresent(pkcs11, slotID, out error);
                }
            }
            catch (Exception ex1)
            {
            }
            return false;
        }

        /// <summary>
        /// Reuses an already loaded module, as WaitForSlotEvent does for the slot that raised an
        /// event. Returns true only when a slot with this ID is listed and its token info can be
        /// read; an ID not in the list gives false with error 0.
        /// </summary>
        public static bool VerifyTokenPresent(Pkcs11 pkcs11, ulong slotID, out int error)
        {
            bool retorno = false;
            error = 0;
            try
            {
                // The slot list is fetched on every call rather than kept, so each check sees the
                // slot as it is now.
                List<Slot> slotList = pkcs11.GetSlotList(false);
                for (int i = 0; i < slotList.Count; i++)
                {
                    if (slotList[i].SlotId == slotID)
                    {
                        try
                        {
                            TokenInfo tokenInfo = slotList[i].GetTokenInfo(); //IMPORTANTE - Se chamar uma vez mas o eToken tiver sido retirado n funciona. por isso chama varias vezes
                            if (tokenInfo != null)
                            {
                                retorno = true;
                            }
                            else
                                retorno = false;
                        }
                        catch (Pkcs11Exception pex1)
                        {
                            // Only CKR_TOKEN_NOT_RECOGNIZED maps to a code; any other PKCS#11
                            // error, such as no token present, leaves error at 0 and just returns
                            // false.
                            if (pex1.RV == CKR.CKR_TOKEN_NOT_RECOGNIZED)
                                error = 5000;
                            retorno = false;
                        }
                        // Only the first slot with the requested ID is examined.
                        break;
                    }
                }
            }
            catch (Exception ex1)
            {
            }
            return retorno;
        }

        /// <summary>
        /// Blocks until some slot reports an event, then returns that slot's ID and whether a token
        /// is readable in it. Example: inserting a token into slot 2 ends the loop with slotID 2,
        /// true and error 0; removing it from slot 2 gives slotID 2, false and error 0.
        /// </summary>
        public static bool WaitForSlotEvent(out ulong slotID, out int error)
        {
            error = -1;
            // The caller receives this value, with false and error -1, when an exception ends the
            // call before any event was captured.
            slotID = 100000000;
            bool retorno = false;
            ulong tempSlotID = 0;
            try
            {
                using (Pkcs11 pkcs11 = new Pkcs11(DLLPATH, false))
                {
                    while (!retorno)
                    {
                        // true makes the call non-blocking: it returns at once with retorno saying
                        // whether an event was pending, and the sleep below turns this into a poll
                        // in one-second steps.
                        pkcs11.WaitForSlotEvent(true, out retorno, out tempSlotID);
                        System.Threading.Thread.Sleep(1000);
                    }

                    slotID = tempSlotID;

                    // retorno is reused here and changes meaning from "an event was seen" to "a
                    // token is readable in that slot"; the loaded module is reused instead of
                    // loading it again.
                    retorno = VerifyTokenPresent(pkcs11, tempSlotID, out error);

                    pkcs11.Dispose();
                }
            }
            catch (Exception ex1)
            {
                // The ten-second pause before returning false keeps a caller that calls again
                // straight away from retrying a failing module in a tight loop.
                System.Threading.Thread.Sleep(10000);
            }
            return retorno;
        }

        /// <summary>
        /// Picks the first slot that holds a token. With no token in any slot the list is empty and
        /// indexing it throws ArgumentOutOfRangeException, which is what every method here passing
        /// slot ID 0 meets when nothing is inserted.
        /// </summary>
        public static Slot GetUsableSlot(Pkcs11 pkcs11)
        {
            List<Slot> slotList = pkcs11.GetSlotList(true);
            return slotList[0];
        }

        /// <summary>
        /// Searches only slots that hold a token, so a known slot without a token gives null just
        /// like an unknown ID.
        /// </summary>
        public static Slot GetSlot(ulong slotID, Pkcs11 pkcs11)
        {
            List<Slot> slotList = pkcs11.GetSlotList(true);
            for (int i = 0; i < slotList.Count; i++)
            {
                if (slotList[i].SlotId == slotID)
                    return slotList[i];
            }
            return null;
        }

        /// <summary>
        /// Finds one key object by the fixed label, the given CKA_ID and, for PUBLIC or PRIVATE,
        /// the matching CKA_PRIVATE flag; any other KeyType adds no flag, so either kind may match.
        /// Returns null when nothing matches. It uses the first slot with a token and performs no
        /// login.
        /// </summary>
        static private ObjectHandle GetKey(string pPin, KeyType type, byte[] ckaId)
        {
            ObjectHandle retorno = null;
            using (Pkcs11 pkcs11 = new Pkcs11(DLLPATH, false))
            {

                Slot slot = GetUsableSlot(pkcs11);

                using (Session session = slot.OpenSession(false))
                {
                    List<ObjectAttribute> template_object = new List<ObjectAttribute>();
                    // Keys are matched by the fixed label "Garnetix" as well as the id, so keys
                    // created by GenerateKeyPair under another label are not found here.
                    template_object.Add(new ObjectAttribute(CKA.CKA_LABEL, "Garnetix"));
                    template_object.Add(new ObjectAttribute(CKA.CKA_ID, ckaId));

                    switch (type)
                    {
                        case KeyType.PUBLIC:
                            template_object.Add(new ObjectAttribute(CKA.CKA_PRIVATE, false));
                            break;
                        case KeyType.PRIVATE:
                            template_object.Add(new ObjectAttribute(CKA.CKA_PRIVATE, true));
                            break;
                    }

                    session.FindObjectsInit(template_object);

                    // At most one handle is requested, so with several matches the first one the
                    // token returns is used.
                    List<ObjectHandle> key_objects = session.FindObjects(1);
                    if (key_objects.Count > 0)
                        retorno = key_objects[0];

                    // The search must be finalised before the session can start another one.
                    session.FindObjectsFinal();

                    session.CloseSession();
                }
            }
            return retorno;
        }

        /// <summary>
        /// Hands the import to the native helper with the slot ID narrowed to int under unchecked
        /// conversion, so an ID above int.MaxValue wraps, for example 4294967295 becomes -1. Slot
        /// ID 0 is passed through as is rather than meaning the first slot with a token.
        /// </summary>
        static public void ImportCertificate(ulong slotID, string pPin, string path, string labelCD, byte[] ckaID)
        {
                ImportarCertificado((int)slotID, pPin, path, labelCD, ckaID);
        }

        /// <summary>
        /// Stores the certificate bytes as a persistent X.509 certificate object under the given
        /// CKA_ID, so it pairs with the keys GenerateKeyPair returned. Returns true once
        /// CreateObject succeeds; any PKCS#11 failure, including a wrong PIN at Login, surfaces as
        /// an exception rather than false.
        /// </summary>
        static public bool ImportCertificate(ulong slotID, string subject, byte[] certificate, X509Type type, byte[] ckaID, string pPin)
        {
            using (Pkcs11 pkcs11 = new Pkcs11(DLLPATH, false))
            {

                Slot slot = null;
                if (slotID == 0)
                    slot = GetUsableSlot(pkcs11);
                else
                    slot = GetSlot(slotID, pkcs11);                

                // OpenSession(false) opens a read-write session; a read-only session could not
                // create the token object below.
                using (Session session = slot.OpenSession(false))
                {

                    session.Login(CKU.CKU_USER, pPin);

                    List<ObjectAttribute> template_object = new List<ObjectAttribute>();
                    template_object.Add(new ObjectAttribute(CKA.CKA_CLASS, CKO.CKO_CERTIFICATE));
                    template_object.Add(new ObjectAttribute(CKA.CKA_CERTIFICATE_TYPE, CKC.CKC_X_509));
                    // CKA_TOKEN true keeps the certificate on the token after the session ends
                    // instead of it vanishing as a session object.
                    template_object.Add(new ObjectAttribute(CKA.CKA_TOKEN, true));
                    // The same subject string serves as the label and, encoded as UTF-8 bytes, as
                    // CKA_SUBJECT.
                    template_object.Add(new ObjectAttribute(CKA.CKA_LABEL, subject));
                    template_object.Add(new ObjectAttribute(CKA.CKA_SUBJECT, System.Text.Encoding.UTF8.GetBytes(subject)));
                    template_object.Add(new ObjectAttribute(CKA.CKA_ID, ckaID));
                    template_object.Add(new ObjectAttribute(CKA.CKA_VALUE, certificate));

                    // Only CLIENTE certificates get an explicit CKA_CERTIFICATE_CATEGORY of 0; for
                    // any other type the attribute is left to the token's default.
                    if (type == X509Type.CLIENTE)
                        template_object.Add(new ObjectAttribute(CKA.CKA_CERTIFICATE_CATEGORY, 0ul));

                    session.CreateObject(template_object);

                    session.Logout();
                    return true;
                }
            }
        }

        /// <summary>
        /// Signs data with the private object whose CKA_ID matches, using CKM_SHA1_RSA_PKCS, so the
        /// token hashes the raw data with SHA-1 itself and the caller passes the message rather
        /// than a digest. The result can be checked off-token with Verify. Throws when no matching
        /// private object exists.
        /// </summary>
        static public byte[] signData(ulong slotID, string cn, string pPin, byte[] ckaId, byte[] data)
        {
            byte[] retorno = null;
            using (Pkcs11 pkcs11 = new Pkcs11(DLLPATH, false))
            {

                Slot slot = null;
                if (slotID == 0)
                    slot = GetUsableSlot(pkcs11);
                else
                    slot = GetSlot(slotID, pkcs11);

                using (Session session = slot.OpenSession(false))
                {

                    // Login comes before the search because PKCS#11 hides private objects from
                    // sessions that are not logged in, so the CKA_PRIVATE true template would
                    // otherwise find nothing.
                    session.Login(CKU.CKU_USER, pPin);
                    ObjectHandle privateKey = null;

                    List<ObjectAttribute> template_object = new List<ObjectAttribute>();
                    // The template carries no CKA_CLASS, so the first private object with this ID
                    // is used; the public key from GenerateKeyPair never matches because it is
                    // created with CKA_PRIVATE false.
                    template_object.Add(new ObjectAttribute(CKA.CKA_ID, ckaId));
                    template_object.Add(new ObjectAttribute(CKA.CKA_PRIVATE, true));


                    session.FindObjectsInit(template_object);

                    List<ObjectHandle> private_key_objects = session.FindObjects(1);
                    if (private_key_objects.Count > 0)
                        privateKey = private_key_objects[0];

                    session.FindObjectsFinal();

                    Mechanism mechanism = new Mechanism(CKM.CKM_SHA1_RSA_PKCS);
                    if (privateKey != null)
                    {
                        retorno = session.Sign(mechanism, privateKey, data);

                        session.Logout();
                        session.CloseSession();
                    }
                    else
                    {
                        // Logout and close run before the throw, so the failure leaves the token
                        // logged out.
                        session.Logout();
                        session.CloseSession();
                        throw new Exception("Não foi possível buscar a chave privada do certificado na mídia");
                    }
                }
            }
            return retorno;
        }

        /// <summary>
        /// Returns true only when both a private key and a public key with this CKA_ID exist; the
        /// public search runs only after the private key is found, so a missing private key gives
        /// false without looking further. A wrong PIN raises an exception from Login instead of
        /// returning false.
        /// </summary>
        static public bool VerifyKeyPair(ulong slotID, string pPin, byte[] ckaId)
        {
            bool retorno = false;
            using (Pkcs11 pkcs11 = new Pkcs11(DLLPATH, false))
            {

                Slot slot = null;
                if (slotID == 0)
                    slot = GetUsableSlot(pkcs11);
                else
                    slot = GetSlot(slotID, pkcs11);
                // Closing every session on the slot also ends any login held by another session of
                // this process, so the Login below starts from a logged-out state.
                slot.CloseAllSessions();
                using (Session session = slot.OpenSession(false))
                {
                    session.Login(CKU.CKU_USER, pPin);

                    List<ObjectAttribute> template_private_object = new List<ObjectAttribute>();
                    template_private_object.Add(new ObjectAttribute(CKA.CKA_CLASS, CKO.CKO_PRIVATE_KEY));
                    template_private_object.Add(new ObjectAttribute(CKA.CKA_ID, ckaId));
                    template_private_object.Add(new ObjectAttribute(CKA.CKA_PRIVATE, true));

                    session.FindObjectsInit(template_private_object);

                    List<ObjectHandle> private_key_objects = session.FindObjects(1);

                    session.FindObjectsFinal();

                    if (private_key_objects != null && private_key_objects.Count > 0)
                    {
                        //Encontrou a chave privada agora procura a publica
                        List<ObjectAttribute> template_public_object = new List<ObjectAttribute>();
                        template_public_object.Add(new ObjectAttribute(CKA.CKA_CLASS, CKO.CKO_PUBLIC_KEY));
                        template_public_object.Add(new ObjectAttribute(CKA.CKA_ID, ckaId));
                        template_public_object.Add(new ObjectAttribute(CKA.CKA_PRIVATE, false));

                        session.FindObjectsInit(template_public_object);

                        List<ObjectHandle> public_key_objects = session.FindObjects(1);

                        session.FindObjectsFinal();

                        if (public_key_objects != null && public_key_objects.Count > 0)
                        {
                            //Encontrou o par de chaves
                            retorno = true;
                        }
                    }

                    session.Logout();
                    session.CloseSession();
                }
            }
            return retorno;
        }

        /// <summary>
        /// Returns the label, modulus and public exponent of an RSA public key as raw byte arrays,
        /// in that order. The key must match the CKA_ID, carry cn as its label and be a persistent
        /// public RSA key, which is how GenerateKeyPair labels its keys when given the same cn.
        /// Throws when no such key is found.
        /// </summary>
        static public List<byte[]> GetKeyAttributes(ulong slotID, string cn, string pPin, KeyType type, byte[] ckaId)
        {
            List<byte[]> retorno = new List<byte[]>();
            using (Pkcs11 pkcs11 = new Pkcs11(DLLPATH, false))
            {

                Slot slot = null;
                if (slotID == 0)
                    slot = GetUsableSlot(pkcs11);
                else
                    slot = GetSlot(slotID, pkcs11);

                using (Session session = slot.OpenSession(false))
                {
                    session.Login(CKU.CKU_USER, pPin);
                    ObjectHandle publicKey = null;

                    List<ObjectAttribute> template_object = new List<ObjectAttribute>();
                    template_object.Add(new ObjectAttribute(CKA.CKA_CLASS, CKO.CKO_PUBLIC_KEY));
                    template_object.Add(new ObjectAttribute(CKA.CKA_LABEL, cn));
                    template_object.Add(new ObjectAttribute(CKA.CKA_KEY_TYPE, CKK.CKK_RSA));
                    template_object.Add(new ObjectAttribute(CKA.CKA_ID, ckaId));

                    template_object.Add(new ObjectAttribute(CKA.CKA_TOKEN, true));
                    template_object.Add(new ObjectAttribute(CKA.CKA_PRIVATE, false));

                    session.FindObjectsInit(template_object);

                    List<ObjectHandle> public_key_objects = session.FindObjects(1);
                    if (public_key_objects.Count > 0)
                        publicKey = public_key_objects[0];

                    session.FindObjectsFinal();

                    // GetAttributeValue answers in the order of this list, which fixes the order
                    // of the returned arrays: label, modulus, exponent.
                    List<CKA> attArray = new List<CKA>();
                    attArray.Add(CKA.CKA_LABEL);
                    attArray.Add(CKA.CKA_MODULUS);
                    attArray.Add(CKA.CKA_PUBLIC_EXPONENT);

                    if (publicKey != null)
                    {
                        List<ObjectAttribute> retornos = session.GetAttributeValue(publicKey, attArray);

                        if (retornos.Count > 0)
                        {
                            for (int i = 0; i < retornos.Count; i++)
                            {
                                // Each value is copied out as raw bytes; for a key generated with
                                // keySize 2048 the modulus entry is 256 bytes.
                                retorno.Add(retornos[i].GetValueAsByteArray());
                            }
                        }

                        session.Logout();
                        session.CloseSession();
                    }
                    else
                    {
                        session.Logout();
                        session.CloseSession();
                        throw new Exception("Não foi possível buscar a chave publica do certificado na mídia");
                    }
                }
            }
            return retorno;
        }

        /// <summary>
        /// Creates a persistent RSA key pair of keySize bits and returns the CKA_ID given to both
        /// keys. Callers keep this ID to sign, check or attach a certificate later, since the other
        /// lookups here find the keys by it. Both keys get cn as their label.
        /// </summary>
        static public byte[] GenerateKeyPair(ulong slotID, string pPin, string cn, ulong keySize)
        {
            using (Pkcs11 pkcs11 = new Pkcs11(DLLPATH, false))
            {

                Slot slot = null;
                if (slotID == 0)
                    slot = GetUsableSlot(pkcs11);
                else
                    slot = GetSlot(slotID, pkcs11);

                using (Session session = slot.OpenSession(false))
                {
                    session.Login(CKU.CKU_USER, pPin);

                    // Eight random bytes from the token's generator become the ID, so separate
                    // calls yield different IDs with overwhelming likelihood; the same bytes tie
                    // the two keys and any certificate later imported with this ID.
                    byte[] ckaId = session.GenerateRandom(8);

                    List<ObjectAttribute> pubkey_template = new List<ObjectAttribute>();
                    pubkey_template.Add(new ObjectAttribute(CKA.CKA_TOKEN, true)); //se true fica na midia, uma das coisas importantes para instalar dentro do eToken
                    pubkey_template.Add(new ObjectAttribute(CKA.CKA_PRIVATE, false));
                    pubkey_template.Add(new ObjectAttribute(CKA.CKA_LABEL, cn));
                    pubkey_template.Add(new ObjectAttribute(CKA.CKA_ID, ckaId));
                    pubkey_template.Add(new ObjectAttribute(CKA.CKA_ENCRYPT, true));
                    pubkey_template.Add(new ObjectAttribute(CKA.CKA_VERIFY, true));
                    pubkey_template.Add(new ObjectAttribute(CKA.CKA_VERIFY_RECOVER, true));
                    pubkey_template.Add(new ObjectAttribute(CKA.CKA_WRAP, true));
                    // keySize is the modulus length in bits, e.g. 2048 gives the 256-byte modulus
                    // GetKeyAttributes reads back.
                    pubkey_template.Add(new ObjectAttribute(CKA.CKA_MODULUS_BITS, keySize));
                    pubkey_template.Add(new ObjectAttribute(CKA.CKA_PUBLIC_EXPONENT, new byte[] { 1, 0, 1 }));



                    List<ObjectAttribute> privkey_template = new List<ObjectAttribute>();
                    privkey_template.Add(new ObjectAttribute(CKA.CKA_TOKEN, true));
                    privkey_template.Add(new ObjectAttribute(CKA.CKA_PRIVATE, true));
                    privkey_template.Add(new ObjectAttribute(CKA.CKA_LABEL, cn));
                    privkey_template.Add(new ObjectAttribute(CKA.CKA_ID, ckaId));
                    // CKA_SENSITIVE true keeps the private key's secret components from being read
                    // back in plaintext through attribute queries.
                    privkey_template.Add(new ObjectAttribute(CKA.CKA_SENSITIVE, true));
                    privkey_template.Add(new ObjectAttribute(CKA.CKA_DECRYPT, true));
                    privkey_template.Add(new ObjectAttribute(CKA.CKA_SIGN, true));
                    privkey_template.Add(new ObjectAttribute(CKA.CKA_SIGN_RECOVER, true));
                    privkey_template.Add(new ObjectAttribute(CKA.CKA_UNWRAP, true));

                    Mechanism mechanism = new Mechanism(CKM.CKM_RSA_PKCS_KEY_PAIR_GEN);

                    ObjectHandle publicKeyHandle = null;
                    ObjectHandle privateKeyHandle = null;

                    // A generation failure propagates to the caller, skipping the Logout below,
                    // which runs only on success.
                    try
                    {
                        session.GenerateKeyPair(mechanism, pubkey_template, privkey_template, out publicKeyHandle, out privateKeyHandle);
                    }
                    catch (Pkcs11Exception pex1)
                    {
                        throw pex1;
                    }
                    catch (Exception ex1)
                    {
                        throw ex1;
                    }

                    session.Logout();
                    session.CloseSession();

                    return ckaId;
                }
            }
        }

        /// <summary>
        /// Returns the X.509 certificates on the chosen slot, at most 100, read without logging in,
        /// so only objects visible to a public session are included. Each CKA_VALUE is parsed by
        /// X509Certificate2, which throws if the bytes are not a certificate it can read.
        /// </summary>
        static public X509Certificate2[] GetAllCertificates(ulong slotID)
        {
            List<X509Certificate2> retorno = new List<X509Certificate2>();
            using (Pkcs11 pkcs11 = new Pkcs11(DLLPATH, false))
            {
                Slot slot = null;
                if (slotID == 0)
                    slot = GetUsableSlot(pkcs11);
                else
                    slot = GetSlot(slotID, pkcs11);

                //garantindo q todas as sessoes estejam fechadas e nenhum certificado esteja aberto no cache do middleware q estava dando erro
                slot.CloseAllSessions();

                using (Session session = slot.OpenSession(false))
                {

                    ObjectHandle handle = null;
                    //injetando atributos  
                    List<ObjectAttribute> template_object = new List<ObjectAttribute>();
                    template_object.Add(new ObjectAttribute(CKA.CKA_CLASS, CKO.CKO_CERTIFICATE));
                    template_object.Add(new ObjectAttribute(CKA.CKA_CERTIFICATE_TYPE, CKC.CKC_X_509));

                    List<CKA> template_attributes = new List<CKA>();
                    template_attributes.Add(CKA.CKA_VALUE);
                    template_attributes.Add(CKA.CKA_ID);

                    session.FindObjectsInit(template_object);

                    //procura pelos certificados
                    List<ObjectHandle> certificate_objects = session.FindObjects(100);

                    session.FindObjectsFinal();

                    //percorre os certificados encontrados e extrai os dados.
                    for (int i = 0; i < certificate_objects.Count; i++)
                    {
                        // Values come back in the order of template_attributes, so index 0 is
                        // CKA_VALUE and index 1 is CKA_ID.
                        List<ObjectAttribute> objects = session.GetAttributeValue(certificate_objects[i], template_attributes);
                        if (objects != null && objects.Count > 0)
                        {
                            byte[] cert = objects[0].GetValueAsByteArray();
                            byte[] ckaId = objects[1].GetValueAsByteArray();

                            retorno.Add(new X509Certificate2(cert));
                        }
                    }
                    session.CloseSession();
                }
            }
            return retorno.ToArray();
        }

        /// <summary>
        /// Checks a signature off-token by hashing data with SHA-1 and verifying a PKCS#1 v1.5
        /// signature over that digest, which matches what CKM_SHA1_RSA_PKCS yields in signData and
        /// signDataAndVerify. The cast requires the certificate's key to be exposed as
        /// RSACryptoServiceProvider; any other key type throws InvalidCastException.
        /// </summary>
        static public bool Verify(byte[] data, byte[] signature, X509Certificate2 cert)
        {
            RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)cert.PublicKey.Key;
            SHA1Managed sha1 = new SHA1Managed();
            byte[] hash = sha1.ComputeHash(data);
            // MapNameToOID supplies the algorithm identifier VerifyHash needs to know which digest
            // the hash is.
            bool check = rsa.VerifyHash(hash, CryptoConfig.MapNameToOID("SHA1"), signature);

            return check;
        }

        /// <summary>
        /// Signs as signData does but also verifies the new signature on the token with the public
        /// key sharing certdata.ckID, returning null instead of throwing when either key is missing
        /// or the check fails. Only certdata.ckID is read from certdata.
        /// </summary>
        static public byte[] signDataAndVerify(ulong slotID, string cn, string pPin, X509CertificateSW certdata, byte[] data)
        {
            byte[] retorno = null;
            using (Pkcs11 pkcs11 = new Pkcs11(DLLPATH, false))
            {

                Slot slot = null;
                if (slotID == 0)
                    slot = GetUsableSlot(pkcs11);
                else
                    slot = GetSlot(slotID, pkcs11);

                using (Session session = slot.OpenSession(false))
                {

                    session.Login(CKU.CKU_USER, pPin);

                    ObjectHandle publicKey = null;
                    List<ObjectAttribute> template_public_object = new List<ObjectAttribute>();
                    template_public_object.Add(new ObjectAttribute(CKA.CKA_CLASS, CKO.CKO_PUBLIC_KEY));
                    template_public_object.Add(new ObjectAttribute(CKA.CKA_ID, certdata.ckID));
                    template_public_object.Add(new ObjectAttribute(CKA.CKA_PRIVATE, false));

                    ObjectHandle privateKey = null;
                    List<ObjectAttribute> template_private_object = new List<ObjectAttribute>();
                    template_private_object.Add(new ObjectAttribute(CKA.CKA_CLASS, CKO.CKO_PRIVATE_KEY));
                    template_private_object.Add(new ObjectAttribute(CKA.CKA_ID, certdata.ckID));
                    template_private_object.Add(new ObjectAttribute(CKA.CKA_PRIVATE, true));

                    // Each search is finalised before the next starts, since a session runs one
                    // find operation at a time.
                    session.FindObjectsInit(template_public_object);

                    List<ObjectHandle> key_objects = session.FindObjects(1);
                    if (key_objects.Count > 0)
                        publicKey = key_objects[0];

                    session.FindObjectsFinal();

                    session.FindObjectsInit(template_private_object);

                    key_objects = session.FindObjects(1);
                    if (key_objects.Count > 0)
                        privateKey = key_objects[0];

                    session.FindObjectsFinal();

                    if (certdata != null && privateKey != null && publicKey != null)
                    {

                        Mechanism mechanism = new Mechanism(CKM.CKM_SHA1_RSA_PKCS);
                        retorno = session.Sign(mechanism, privateKey, data);

                        bool retornoBool = false;
                        // The token recomputes the SHA-1 hash and checks the signature just made;
                        // a false result discards it. Example: if the public key under this ID
                        // belongs to another pair, retornoBool is false and null is returned.
                        session.Verify(mechanism, publicKey, data, retorno, out retornoBool);
                        if (!retornoBool)
                        {
                            retorno = null;
                        }
                    }
                    session.Logout();
                }
            }
            return retorno;
        }

        /// <summary>
        /// Confirms that a certificate, a private key and a public key all share the given CKA_ID,
        /// checking them in that order. It either returns true or throws, and the exception message
        /// names the first object missing.
        /// </summary>
        static public bool VerifyInstall(ulong slotID, string pPin, byte[] ckaId)
        {
            bool retorno = false;
            using (Pkcs11 pkcs11 = new Pkcs11(DLLPATH, false))
            {

                Slot slot = null;
                if (slotID == 0)
                    slot = GetUsableSlot(pkcs11);
                else
                    slot = GetSlot(slotID, pkcs11);
                // As in VerifyKeyPair, clearing the slot's sessions lets the Login below start
                // from a logged-out state.
                slot.CloseAllSessions();
                using (Session session = slot.OpenSession(false))
                {
                    session.Login(CKU.CKU_USER, pPin);

                    List<ObjectAttribute> template_certificate_object = new List<ObjectAttribute>();
                    template_certificate_object.Add(new ObjectAttribute(CKA.CKA_CLASS, CKO.CKO_CERTIFICATE));
                    template_certificate_object.Add(new ObjectAttribute(CKA.CKA_CERTIFICATE_TYPE, CKC.CKC_X_509));
                    template_certificate_object.Add(new ObjectAttribute(CKA.CKA_ID, ckaId));

                    session.FindObjectsInit(template_certificate_object);

                    List<ObjectHandle> certificate_objects = session.FindObjects(1);

                    session.FindObjectsFinal();

                    // Each later check runs only when the previous object was found, so the first
                    // missing object decides which exception is thrown.
                    if (certificate_objects != null && certificate_objects.Count > 0)
                    {
                        List<ObjectAttribute> template_private_object = new List<ObjectAttribute>();
                        template_private_object.Add(new ObjectAttribute(CKA.CKA_CLASS, CKO.CKO_PRIVATE_KEY));
                        template_private_object.Add(new ObjectAttribute(CKA.CKA_ID, ckaId));
                        template_private_object.Add(new ObjectAttribute(CKA.CKA_PRIVATE, true));

                        session.FindObjectsInit(template_private_object);

                        List<ObjectHandle> private_key_objects = session.FindObjects(1);

                        session.FindObjectsFinal();

                        if (private_key_objects != null && private_key_objects.Count > 0)
                        {
                            List<ObjectAttribute> template_public_object = new List<ObjectAttribute>();
                            template_public_object.Add(new ObjectAttribute(CKA.CKA_CLASS, CKO.CKO_PUBLIC_KEY));
                            template_public_object.Add(new ObjectAttribute(CKA.CKA_ID, ckaId));
                            template_public_object.Add(new ObjectAttribute(CKA.CKA_PRIVATE, false));

                            session.FindObjectsInit(template_public_object);

                            List<ObjectHandle> public_key_objects = session.FindObjects(1);

                            session.FindObjectsFinal();

                            if (public_key_objects != null && public_key_objects.Count > 0)
                            {
                                retorno = true;
                            }
                            else
                            {
                                throw new Exception("Public key not found");
                            }
                        }
                        else
                        {
                            throw new Exception("Private key not found");
                        }
                    }
                    else
                    {
                        throw new Exception("Certificate not found");
                    }

                    session.Logout();
                    session.CloseSession();
                }
            }
            return retorno;
        }
    }
}
