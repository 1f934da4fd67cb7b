-- Esquema de la base de datos fotos: ./run.sh start lo crea cuando la base no existe.
CREATE TABLE album (
    foto        varchar(30),
    nombre      varchar(30),
    autor       varchar(30),
    descripcion varchar(400)
);
