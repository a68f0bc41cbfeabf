/*
 * Checks pt-BR number formatting in Methods and the raising of PropertyChanged in EventBase.
 */
using System;
using System.ComponentModel;
using QuaneVia;
using QuaneVia.Eventos;
using Xunit;

namespace Backend.Tests.QuaneVia
{
    public class MethodsEventosTests
    {
        /// <summary>
        /// Pessoa lets the test reach EventBase's protected raise method.
        /// </summary>
        private class Pessoa : EventBase
        {
            public void Muda(string propriedade)
            {
                PropertyChangedHandler(propriedade);
            }
        }

        [Fact]
        public void SetNumericToDisplay_InPtBr()
        {
            // Input in either invariant or pt-BR notation comes out with a dot per thousand and a
            // comma before the given number of decimals; null gives zero and text that is no
            // number gives null.
            Assert.Equal("1.234,50", Methods.SetNumericToDisplay("1234.5", 2));
            Assert.Equal("1.234,50", Methods.SetNumericToDisplay("1.234,50", 2));
            Assert.Equal("0,00", Methods.SetNumericToDisplay(null, 2));
            Assert.Null(Methods.SetNumericToDisplay("abc", 2));
        }

        [Fact]
        public void EventBase_RaisesAndSwallowsSubscriberErrors()
        {
            Pessoa p = new Pessoa();
            // Raising with no subscribers must not throw.
            p.Muda("Nome");
            string recebido = null;
            p.PropertyChanged += (s, e) => recebido = e.PropertyName;
            p.PropertyChanged += (s, e) => { throw new InvalidOperationException(); };
            // The throwing second subscriber's exception does not reach Muda, and the first still
            // got the name.
            p.Muda("Nome");
            Assert.Equal("Nome", recebido);
        }
    }
}
