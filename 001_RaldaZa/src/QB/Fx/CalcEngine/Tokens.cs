/*
 * Token ids for operators, brackets, separators and atoms, together with the broader token types
 * that group them.
 */
namespace QB.Fx.CalcEngine
{
	enum TKID
	{
		GT,
		LT,
		GE,
		LE,
		EQ,
		NE,
		ADD,
		SUB,
		MUL,
		DIV,
		DIVINT,
		MOD,
		POWER,
		OPEN,
		CLOSE,
		END,
		COMMA,
		PERIOD,
		ATOM
	}

	enum TKTYPE
	{
		COMPARE,
		ADDSUB,
		MULDIV,
		POWER,
		GROUP,
		LITERAL,
		IDENTIFIER
	}
}
