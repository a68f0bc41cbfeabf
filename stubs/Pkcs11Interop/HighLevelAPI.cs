// Stand-in for the Pkcs11Interop 3.x high-level API that MonitorLIB.eTokenSW is written against
// (only 5.3.0 is served, with another API): the classes and members eTokenSW calls, handing on to
// Pkcs11Interop 5.3.0. The Common types (CKA, CKO, CKR, Pkcs11Exception, ...) are 5.3.0's own.
using System;
using System.Collections.Generic;
using System.Linq;
using Net.Pkcs11Interop.Common;
using Net.Pkcs11Interop.HighLevelAPI.Factories;

namespace Net.Pkcs11Interop.HighLevelAPI
{
    public class Pkcs11 : IDisposable
    {
        private static readonly Pkcs11InteropFactories Fabricas = new Pkcs11InteropFactories();
        private readonly IPkcs11Library biblioteca;

        /// <summary>Loads and initializes the library; with OS locking it may be used by several threads.</summary>
        public Pkcs11(string libraryPath, bool useOsLocking)
        {
            biblioteca = Fabricas.Pkcs11LibraryFactory.LoadPkcs11Library(Fabricas, libraryPath, useOsLocking ? AppType.MultiThreaded : AppType.SingleThreaded);
        }

        public List<Slot> GetSlotList(bool tokenPresent)
        {
            return biblioteca.GetSlotList(tokenPresent ? SlotsType.WithTokenPresent : SlotsType.WithOrWithoutTokenPresent).Select(s => new Slot(s)).ToList();
        }

        public void WaitForSlotEvent(bool dontBlock, out bool eventOccured, out ulong slotId)
        {
            biblioteca.WaitForSlotEvent(dontBlock ? WaitType.NonBlocking : WaitType.Blocking, out eventOccured, out slotId);
        }

        public void Dispose()
        {
            biblioteca.Dispose();
        }
    }

    public class Slot
    {
        private readonly ISlot slot;

        internal Slot(ISlot slot)
        {
            this.slot = slot;
        }

        public ulong SlotId
        {
            get { return slot.SlotId; }
        }

        public SlotInfo GetSlotInfo()
        {
            return new SlotInfo(slot.GetSlotInfo());
        }

        public TokenInfo GetTokenInfo()
        {
            return new TokenInfo(slot.GetTokenInfo());
        }

        public Session OpenSession(bool readOnly)
        {
            return new Session(slot.OpenSession(readOnly ? SessionType.ReadOnly : SessionType.ReadWrite), slot.Factories);
        }

        public void CloseAllSessions()
        {
            slot.CloseAllSessions();
        }
    }

    public class SlotInfo
    {
        /// <summary>
        /// Only the slot id and description are copied here, while the library's SlotInfo also
        /// carries the manufacturer id, slot flags and hardware and firmware versions.
        /// </summary>
        internal SlotInfo(ISlotInfo info)
        {
            SlotId = info.SlotId;
            SlotDescription = info.SlotDescription;
        }

        public ulong SlotId { get; private set; }
        public string SlotDescription { get; private set; }
    }

    public class TokenInfo
    {
        /// <summary>
        /// Only the manufacturer id, label and model are copied here, while the library's TokenInfo
        /// also gives the serial number, token flags, PIN length limits, session counts and memory
        /// figures.
        /// </summary>
        internal TokenInfo(ITokenInfo info)
        {
            ManufacturerId = info.ManufacturerId;
            Label = info.Label;
            Model = info.Model;
        }

        public string ManufacturerId { get; private set; }
        public string Label { get; private set; }
        public string Model { get; private set; }
    }

    public class ObjectHandle
    {
        /// <summary>
        /// The library's ObjectHandle exposes the object's id as ObjectId. This stub only holds the
        /// handle so the session can take it back.
        /// </summary>
        internal readonly IObjectHandle Handle;

        internal ObjectHandle(IObjectHandle handle)
        {
            Handle = handle;
        }
    }

    public class Mechanism
    {
        private readonly CKM tipo;

        public Mechanism(CKM type)
        {
            tipo = type;
        }

        internal IMechanism Para(Pkcs11InteropFactories f)
        {
            return f.MechanismFactory.Create(tipo);
        }
    }

    /// <summary>An attribute to give the token (made with the session's factory), or one it gave back.</summary>
    public class ObjectAttribute
    {
        private readonly Func<IObjectAttributeFactory, IObjectAttribute> criar;
        private readonly IObjectAttribute lido;

        public ObjectAttribute(CKA type, string value) { criar = f => f.Create(type, value); }
        public ObjectAttribute(CKA type, byte[] value) { criar = f => f.Create(type, value); }
        public ObjectAttribute(CKA type, bool value) { criar = f => f.Create(type, value); }
        public ObjectAttribute(CKA type, ulong value) { criar = f => f.Create(type, value); }
        public ObjectAttribute(CKA type, CKO value) { criar = f => f.Create(type, value); }
        public ObjectAttribute(CKA type, CKC value) { criar = f => f.Create(type, value); }
        public ObjectAttribute(CKA type, CKK value) { criar = f => f.Create(type, value); }

        internal ObjectAttribute(IObjectAttribute lido)
        {
            this.lido = lido;
        }

        internal IObjectAttribute Para(Pkcs11InteropFactories f)
        {
            return criar(f.ObjectAttributeFactory);
        }

        /// <summary>
        /// Only an attribute read back through Session.GetAttributeValue has a value here. On one
        /// built with a public constructor, lido is null and this throws, whereas the library's
        /// ObjectAttribute returns the value it was created with.
        /// </summary>
        public byte[] GetValueAsByteArray()
        {
            return lido.GetValueAsByteArray();
        }
    }

    public class Session : IDisposable
    {
        private readonly ISession sessao;
        private readonly Pkcs11InteropFactories f;

        internal Session(ISession sessao, Pkcs11InteropFactories fabricas)
        {
            this.sessao = sessao;
            f = fabricas;
        }

        private List<IObjectAttribute> Para(List<ObjectAttribute> atributos)
        {
            return atributos.Select(a => a.Para(f)).ToList();
        }

        public void Login(CKU userType, string pin) { sessao.Login(userType, pin); }
        public void Logout() { sessao.Logout(); }
        public void CloseSession() { sessao.CloseSession(); }
        public void FindObjectsInit(List<ObjectAttribute> attributes) { sessao.FindObjectsInit(Para(attributes)); }
        public void FindObjectsFinal() { sessao.FindObjectsFinal(); }
        public byte[] GenerateRandom(int length) { return sessao.GenerateRandom(length); }

        public List<ObjectHandle> FindObjects(int objectCount)
        {
            return sessao.FindObjects(objectCount).Select(h => new ObjectHandle(h)).ToList();
        }

        public ObjectHandle CreateObject(List<ObjectAttribute> attributes)
        {
            return new ObjectHandle(sessao.CreateObject(Para(attributes)));
        }

        public List<ObjectAttribute> GetAttributeValue(ObjectHandle objectHandle, List<CKA> attributes)
        {
            return sessao.GetAttributeValue(objectHandle.Handle, attributes).Select(a => new ObjectAttribute(a)).ToList();
        }

        public byte[] Sign(Mechanism mechanism, ObjectHandle keyHandle, byte[] data)
        {
            return sessao.Sign(mechanism.Para(f), keyHandle.Handle, data);
        }

        public void Verify(Mechanism mechanism, ObjectHandle keyHandle, byte[] data, byte[] signature, out bool isValid)
        {
            sessao.Verify(mechanism.Para(f), keyHandle.Handle, data, signature, out isValid);
        }

        public void GenerateKeyPair(Mechanism mechanism, List<ObjectAttribute> publicKeyAttributes, List<ObjectAttribute> privateKeyAttributes, out ObjectHandle publicKeyHandle, out ObjectHandle privateKeyHandle)
        {
            IObjectHandle publica, privada;
            sessao.GenerateKeyPair(mechanism.Para(f), Para(publicKeyAttributes), Para(privateKeyAttributes), out publica, out privada);
            publicKeyHandle = new ObjectHandle(publica);
            privateKeyHandle = new ObjectHandle(privada);
        }

        public void Dispose()
        {
            sessao.Dispose();
        }
    }
}
